using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Runtime;
using System;

namespace Autodesk.DesignScript.Geometry
{
    /// <summary>
    /// Managed wrapper over a kernel bounding box. Equality and hashing depend only on the min and
    /// max corners.
    /// </summary>
    public class BoundingBox :DesignScriptEntity
    {
        internal Interfaces.IBoundingBoxEntity BoundingBoxEntity { get { return HostImpl as IBoundingBoxEntity; } }

        internal BoundingBox(Interfaces.IBoundingBoxEntity host, bool persist) : base(host,persist) {}

        /// <summary>
        /// Constructs a string representation of this BoundingBox.
        /// ex: BoundingBox(MinPoint = ..., MaxPoint = ...)
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "BoundingBox(MinPoint = " + MinPoint + ", MaxPoint = " + MaxPoint + ")";
        }

        /// <summary>
        /// Two boxes are equal when the base check matches or when both corner points are equal.
        /// ContextCoordinateSystem plays no part in this comparison.
        /// </summary>
        protected override bool Equals(DesignScriptEntity other)
        {
            if (base.Equals(other)) return true;
            var pt = other as BoundingBox;
            if (pt == null) return false;
            return pt.MinPoint.Equals(this.MinPoint) &&
                   pt.MaxPoint.Equals(this.MaxPoint);

        }

        /// <summary>
        /// Hashes the same two corners that Equals compares, so boxes that compare equal also give
        /// equal hash codes.
        /// </summary>
        protected override int ComputeHashCode()
        {
            // Overflow in the multiply and add is allowed to wrap instead of throwing.
            unchecked
            {
                int hc = 17;
                hc = (hc * 23) + MinPoint.GetHashCode();
                hc = (hc * 23) + MaxPoint.GetHashCode();
                return hc;
            }
        }

        /// <summary>
        /// A null host gives a null box, so callers such as Intersection return null when the
        /// kernel produces nothing.
        /// </summary>
        internal static BoundingBox Wrap(IBoundingBoxEntity host, bool persist = true)
        {
            if (host == null)
                return null;
            return new BoundingBox(host,persist);
        }

        internal static BoundingBox[] Wrap(IBoundingBoxEntity[] hosts, bool persist = true)
        {
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static BoundingBox[][] Wrap(IBoundingBoxEntity[][] hosts, bool persist = true)
        {
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static IBoundingBoxEntity[][] Unwrap(BoundingBox[][] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static IBoundingBoxEntity[] Unwrap(BoundingBox[] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }
        internal static IBoundingBoxEntity[] Unwrap(IEnumerable<BoundingBox> o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }
        /// <summary>
        /// Reads the entity straight from the argument, so passing a null box throws here.
        /// </summary>
        internal static IBoundingBoxEntity Unwrap(BoundingBox o)
        {
            return o.BoundingBoxEntity;
        }

        /// <summary>
        /// Create an Axis-Aligned BoundingBox geometry.
        /// </summary>
        /// <param name="geom"></param>
        /// <returns></returns>
        [SupressImportIntoVM]
        [Obsolete("This method is deprecated, use  BoundingBox.ByGeometry(IGeometryEntity[] geom) instead")]
        public static BoundingBox ByGeometry(Geometry geom)
        {
            // Hidden from the VM and kept only for callers that use the single-geometry overload.
            // The enumerable overload below covers the same job.
            var boundingBox = Wrap(HostFactory.Factory.BoundingBoxByGeometry(Geometry.Unwrap(geom)));
            return boundingBox;
        }

        /// <summary>
        /// Create an Axis-Aligned BoundingBox geometry.
        /// </summary>
        /// <param name="geom"></param>
        /// <returns></returns>
        public static BoundingBox ByGeometry(IEnumerable<Geometry> geom)
        {
            var boundingBox = Wrap(HostFactory.Factory.BoundingBoxByGeometry(Geometry.Unwrap(geom)));
            return boundingBox;
        }

        /// <summary>
        /// Create an Minimum Volume BoundingBox around geometry.
        /// </summary>
        /// <param name="geom"></param>
        /// <returns></returns>
        public static BoundingBox ByMinimumVolume(IEnumerable<Geometry> geom)
        {
            // Unlike ByGeometry, the box that comes back need not be axis-aligned.
            var boundingBox = Wrap(HostFactory.Factory.BoundingBoxByMinimumVolume(Geometry.Unwrap(geom)));
            return boundingBox;
        }

        /// <summary>
        /// Create a BoundingBox within a transient coordinate system.
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="cs"></param>
        /// <returns></returns>
        [IsVisibleInDynamoLibrary(false)]
        public static BoundingBox ByGeometryCoordinateSystem(Geometry geom, [DefaultArgument("CoordinateSystem.ByOrigin(0, 0, 0)")] CoordinateSystem cs)
        {
            var boundingBox = Wrap(HostFactory.Factory.BoundingBoxByGeometryCoordinateSystem(Geometry.Unwrap(geom),CoordinateSystem.Unwrap(cs)));
            return boundingBox;
        }

        /// <summary>
        /// Create a BoundingBox within a transient coordinate system.
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="cs"></param>
        /// <returns></returns>
        [IsVisibleInDynamoLibrary(false)]
        public static BoundingBox ByGeometryCoordinateSystem(IEnumerable<Geometry> geom, [DefaultArgument("CoordinateSystem.ByOrigin(0, 0, 0)")]  CoordinateSystem cs)
        {
            var boundingBox = Wrap(HostFactory.Factory.BoundingBoxByGeometryCoordinateSystem(Geometry.Unwrap(geom), CoordinateSystem.Unwrap(cs)));
            return boundingBox;
        }

        /// <summary>
        /// Create a BoundingBox using two corner points.
        /// </summary>
        /// <param name="min"></param>
        /// <returns></returns>
        public static BoundingBox ByCorners([DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point min, [DefaultArgument("Point.ByCoordinates(1, 1, 1)")] Point max)
        {
            // The corners are passed to the kernel as given. This wrapper does not reorder or
            // validate them.
            var boundingBox = Wrap(HostFactory.Factory.BoundingBoxByCorners(Point.Unwrap(min), Point.Unwrap(max)));
            return boundingBox;
        }

        /// <summary>
        /// Create a BoundingBox using two corner points in a transient coordinate system.
        /// </summary>
        /// <param name="min"></param>
        /// <returns></returns>
        [IsVisibleInDynamoLibrary(false)]
        public static BoundingBox ByCornersCoordinateSystem([DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point min, [DefaultArgument("Point.ByCoordinates(1, 1, 1)")] Point max, [DefaultArgument("CoordinateSystem.ByOrigin(0, 0, 0)")] CoordinateSystem cs)
        {
            var boundingBox = Wrap(HostFactory.Factory.BoundingBoxByCornersCoordinateSystem(Point.Unwrap(min), Point.Unwrap(max), CoordinateSystem.Unwrap(cs)));
            return boundingBox;
        }

        /// <summary>
        /// Return the minimum point representing this BoundingBox.
        /// </summary>
        public Point MinPoint
        {
            get
            {
                return Point.Wrap(BoundingBoxEntity.MinPoint);
            }
        }

        /// <summary>
        /// Return the maximum point representing this BoundingBox.
        /// </summary>
        public Point MaxPoint
        {
            get
            {
                return Point.Wrap(BoundingBoxEntity.MaxPoint);
            }
        }

        /// <summary>
        /// Return the coordinate system corresponding to this BoundingBox
        /// This coordinate system is of lesser importane that the coordinate system in
        /// which this BoundingBox was produced. This is mainly used to retain transientall while
        /// translating this BoundingBox
        /// </summary>
        public CoordinateSystem ContextCoordinateSystem
        {
            get
            {
                return CoordinateSystem.Wrap(BoundingBoxEntity.ContextCoordinateSystem);
            }
        }

        /// <summary>
        /// Get the geometry representing intersection of this axis-aligned bounding box with another axis-aligned bounding box.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public BoundingBox Intersection(BoundingBox other)
        {
            // May return null when the kernel yields no intersection entity.
            return Wrap(BoundingBoxEntity.Intersection(BoundingBox.Unwrap(other)));
        }
        
        /// <summary>
        /// Get whether this axis-aligned bounding box intersects with another axis-aligned bounding box.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Intersects(BoundingBox other)
        {
            return BoundingBoxEntity.Intersects(BoundingBox.Unwrap(other));
        }

        /// <summary>
        /// Returns true this BoundingBox has any dimension close to zero.
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            // The test is left to the kernel. The summary describes it as a check for a dimension
            // close to zero, which is not the same as a check for zero volume.
            return BoundingBoxEntity.IsEmpty();
        }

        /// <summary>
        /// Returns true if the point is inside the boundingBox or on its surface.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public bool Contains(Point point)
        {
            // The documented behaviour is that points on the surface of the box count as
            // contained.
            return BoundingBoxEntity.Contains(Point.Unwrap(point));
        }

        /// <summary>
        /// Returns the geemetry corresponding to this BoundingBox
        /// </summary>
        /// <returns></returns>
        public Cuboid ToCuboid()
        {
            // Builds new solid geometry from this box each time it is called, leaving the box
            // itself unchanged.
            return Cuboid.Wrap(BoundingBoxEntity.ToCuboid());
        }

        /// <summary>
        /// Returns the geemetry corresponding to this BoundingBox
        /// </summary>
        /// <returns></returns>
        public PolySurface ToPolySurface()
        {
            return PolySurface.Wrap(BoundingBoxEntity.ToPolySurface());
        }
    }
}
