using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace SiteLinker
{
    /// <summary>
    /// The point strucure includes x, y, z.
    /// </summary>
    public class SitePoint
    {
        private double m_X;
        private double m_Y;
        private double m_Z;
        /// <summary>
        /// Number stays 0 until it is set; it takes part in equality below.
        /// </summary>
        private uint m_Number;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="x">X component of the point.</param>
        /// <param name="y">Y component of the point.</param>
        /// <param name="z">Z component of the point.</param>
        public SitePoint(double x, double y, double z)
        {
            m_X = x;
            m_Y = y;
            m_Z = z;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="point">An XYZ point.</param>
        public SitePoint(XYZ point)
        {
            m_X = point.X;
            m_Y = point.Y;
            m_Z = point.Z;
        }

        /// <summary>
        /// Number of this point.
        /// </summary>
        public uint Number
        {
            get
            {
                return m_Number;
            }
            set
            {
                m_Number = value;
            }
        }

        /// <summary>
        /// X coordinate of the point.
        /// In INCHES in Meter measurment or FEET in Imperial measurment.
        /// </summary>
        public double X
        {
            get
            {
                return m_X;
            }
            set
            {
                m_X = value;
            }
        }

        /// <summary>
        /// Y coordinate of the point.
        /// In INCHES in Meter measurment or FEET in Imperial measurment.
        /// </summary>
        public double Y
        {
            get { return m_Y; }
            set { m_Y = value; }
        }

        /// <summary>
        /// Z coordinate of the point.
        /// In INCHES in Meter measurment or FEET in Imperial measurment.
        /// </summary>
        public double Z
        {
            get
            {
                return m_Z;
            }
            set
            {
                m_Z = value;
            }
        }

        /// <summary>
        /// Convert to an XYZ point.
        /// </summary>
        public XYZ XYZ
        {
            get
            {
                // A new XYZ is built on each read, so later changes to X, Y or Z do not affect an
                // XYZ that was already returned.
                return new XYZ(m_X, m_Y, m_Z);
            }
        }
    }

    /// <summary>
    /// Point equality comparer.
    /// </summary>
    public class PointEqualityComparer : IEqualityComparer<SitePoint>
    {
        /// <summary>
        /// Each coordinate is rounded to this many decimal places before hashing.
        /// </summary>
        const int DECIMAL_DIGIT = 9;

        public bool Equals(SitePoint point1, SitePoint point2)
        {
            // Two null points are equal; a single null is not.
            if ((point2 == null) && (point1 == null))
            {
                return true;
            }
            else if ((point1 == null) || (point2 == null))
            {
                return false;
            }
            else
            {
                // Coordinates must match within the tolerance of IsAlmostEqualTo, and the numbers
                // must match exactly.
                return (point1.XYZ.IsAlmostEqualTo(point2.XYZ)) &&
                    (point1.Number == point2.Number);
            }
        }

        public int GetHashCode(SitePoint point)
        {
            // Number is left out of the hash, which is allowed because equal points also have
            // equal numbers. The decimal cast throws OverflowException for NaN, infinity, or
            // values outside the decimal range.
            return Math.Round((decimal)point.X, DECIMAL_DIGIT).GetHashCode() + 
                Math.Round((decimal)point.Y, DECIMAL_DIGIT).GetHashCode() + 
                Math.Round((decimal)point.Z, DECIMAL_DIGIT).GetHashCode();
        }
    }
}
