/*
 * Wraps a host IPointEntity as a Point and converts values between the two. InitType registers a
 * factory so the shared base can build a Point from a host. The Wrap and Unwrap overloads move
 * single, array and nested-array values across that boundary. Text output, equality and hashing
 * all read the X, Y and Z properties, which scale the host coordinates by scaleFactor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Runtime;
using System.Globalization;

namespace Autodesk.DesignScript.Geometry
{
    /// <summary>
    /// Represents a location in DesignScript's 3D Euclidean space.
    /// </summary>
    public partial class Point : Geometry
    {
        #region Constructors

        internal Point(IPointEntity host, bool persist)
            : base(host, persist)
        {
        }

        public override string ToString()
        {
            // Each coordinate is formatted with the invariant culture, so the decimal separator is
            // always a dot whatever the machine locale.
            return "Point(X = " + X.ToString(GeometryExtension.DoublePrintFormat, CultureInfo.InvariantCulture) + 
                ", Y = " + Y.ToString(GeometryExtension.DoublePrintFormat, CultureInfo.InvariantCulture) + 
                    ", Z = " + Z.ToString(GeometryExtension.DoublePrintFormat, CultureInfo.InvariantCulture) + ")";
        }

        protected override bool Equals(DesignScriptEntity other)
        {
            // A true result from the base comparison ends the check early; otherwise equality
            // falls back to coordinate values.
            if (base.Equals(other)) return true;
            // Any non-Point entity, including null, becomes null here and compares unequal.
            var point = other as Point;
            if (point == null) 
                return false;

            // Coordinates must match exactly, with no tolerance, so 1.0 and 1.0000001 are
            // different points.
            return point.X.Equals(this.X) 
                && point.Y.Equals(this.Y) 
                && point.Z.Equals(this.Z);
        }

        protected override int ComputeHashCode()
        {
            // Combines the three coordinate hashes as ((17*23 + hX)*23 + hY)*23 + hZ. Overflow
            // wraps in the default unchecked context.
            int hash = 17;
            hash = hash * 23 + X.GetHashCode();
            hash = hash * 23 + Y.GetHashCode();
            hash = hash * 23 + Z.GetHashCode();
            return hash;
        }

        #endregion

        #region INTERNAL METHODS

        #region Internal Properties

        internal IPointEntity PointEntity
        {
            // Null when the host is not an IPointEntity.
            get { return HostImpl as IPointEntity; }
        }

        #endregion

        #region Type Registration

        internal static void InitType()
        {
            RegisterHostType(typeof(IPointEntity), 
                (host, persist) => new Point(host as IPointEntity, persist));
        }

        #endregion

        #region Wrap/Unwrap Methods

        internal static Point Wrap(IPointEntity host, bool persist = true)
        {
            // A null host maps to a null Point rather than a wrapper around nothing.
            if (host == null) return null;
            return new Point(host, persist);
        }

        internal static Point[] Wrap(IPointEntity[] hosts, bool persist = true)
        {
            // Null entries stay null in the result, and a null array throws from Select.
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static Point[][] Wrap(IPointEntity[][] hosts, bool persist = true)
        {
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static IPointEntity[][] Unwrap(Point[][] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static IPointEntity[] Unwrap(Point[] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static IPointEntity[] Unwrap(IEnumerable<Point> o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static IPointEntity Unwrap(Point o)
        {
            // Throws on a null Point and yields null if the host is not an IPointEntity.
            return o.PointEntity;
        }

        #endregion

        #endregion
    }
}
