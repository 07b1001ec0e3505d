// Written for the build from its callers in this part: a direction with magnitude, wrapping the kernel's
// vector entity. A null vector (a parameter's "null" default) unwraps to null.
using System.Globalization;
using Autodesk.DesignScript.Interfaces;

namespace Autodesk.DesignScript.Geometry
{
    public class Vector : DesignScriptEntity
    {
        internal Vector(IVectorEntity host, bool persist) : base(host, persist) { }

        internal IVectorEntity VectorEntity { get { return HostImpl as IVectorEntity; } }

        /// <summary>
        /// All coordinates default to 0, so ByCoordinates() asks for the zero vector. A null kernel
        /// result gives null.
        /// </summary>
        public static Vector ByCoordinates(double x = 0, double y = 0, double z = 0)
        {
            return Wrap(HostFactory.Factory.VectorByCoordinates(x, y, z));
        }

        public double X { get { return VectorEntity.X; } }
        public double Y { get { return VectorEntity.Y; } }
        public double Z { get { return VectorEntity.Z; } }
        public double Length { get { return VectorEntity.Length; } }

        /// <summary>
        /// Each value uses three decimals in invariant culture; for example, X = 1.23456 prints as
        /// "1.235" with a dot in any locale.
        /// </summary>
        public override string ToString()
        {
            return "Vector(X = " + X.ToString(GeometryExtension.DoublePrintFormat, CultureInfo.InvariantCulture) +
                ", Y = " + Y.ToString(GeometryExtension.DoublePrintFormat, CultureInfo.InvariantCulture) +
                ", Z = " + Z.ToString(GeometryExtension.DoublePrintFormat, CultureInfo.InvariantCulture) +
                ", Length = " + Length.ToString(GeometryExtension.DoublePrintFormat, CultureInfo.InvariantCulture) + ")";
        }

        /// <summary>
        /// Compares exact doubles, with no tolerance, and ignores Length. So 0.1 + 0.2 and 0.3
        /// count as different X values.
        /// </summary>
        protected override bool Equals(DesignScriptEntity other)
        {
            var vector = other as Vector;
            return vector != null && vector.X.Equals(X) && vector.Y.Equals(Y) && vector.Z.Equals(Z);
        }

        /// <summary>
        /// Hashes the same three coordinates Equals compares, so equal vectors get equal hashes.
        /// </summary>
        protected override int ComputeHashCode()
        {
            int hash = 17;
            hash = hash * 23 + X.GetHashCode();
            hash = hash * 23 + Y.GetHashCode();
            hash = hash * 23 + Z.GetHashCode();
            return hash;
        }

        internal static Vector Wrap(IVectorEntity host, bool persist = true)
        {
            return host == null ? null : new Vector(host, persist);
        }

        internal static IVectorEntity Unwrap(Vector o)
        {
            // A null vector unwraps to null instead of throwing, so a parameter's null default
            // reaches the kernel as null.
            return o?.VectorEntity;
        }
    }
}
