using System;

namespace LightboxCore.Model
{
    /// <summary>
    /// This is used to store the minimum and maximum world coordinates of the bounding box of a 
    /// model element. This is not a projection of the bounding box of the physical element.
    /// </summary>
    public class BoundingBox
    {      
        [Serializable]
        public struct Point
        {
            public double x;
            public double y;
            public double z;

            public Point(double x, double y, double z)
            {
                this.x = x;
                this.y = y;
                this.z = z;
            }
        }

        /// <summary>
        /// Coordinates closer than 1e-8 count as equal in Equals.
        /// </summary>
        private const double tolerance = 1e-8;

        public BoundingBox(Point minPt, Point maxPt)
        {
            Min = minPt;
            Max = maxPt;
        }
       
        public Point Min { get; set; }
        public Point Max { get; set; }

        /// <summary>
        /// Both Equals methods compare with a tolerance, so two boxes that differ by less than 1e-8
        /// are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as BoundingBox);
        }

        private bool equal(double d1, double d2)
        {
            return Math.Abs(d1 - d2) < tolerance;
        }

        public bool Equals(BoundingBox other)
        {
            if (other == null)
                return false;

            // Optimization for a common success case.
            if (Object.ReferenceEquals(this, other))
            {
                return true;
            }

            // If run-time types are not exactly the same, return false.
            if (this.GetType() != other.GetType())
                return false;

            // Return true if the fields match.
            // Note that the base class is not invoked because it is
            // System.Object, which defines Equals as reference equality.
            return
                equal(Min.x, other.Min.x) &&
                equal(Min.y, other.Min.y) &&
                equal(Min.z, other.Min.z) &&
                equal(Max.x, other.Max.x) &&
                equal(Max.y, other.Max.y) &&
                equal(Max.z, other.Max.z);
        }

        public override int GetHashCode()
        {
            // The hash uses exact values, so two boxes that are equal within the tolerance can
            // still have different hashes. This matters when boxes are used as dictionary keys.
            return ((Min.x, Min.y, Min.z, Max.x, Max.y, Max.z)).GetHashCode();
        }
    }
}
