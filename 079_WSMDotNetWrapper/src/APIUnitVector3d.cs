/*
 * Represents a 3D direction with public x, y and z fields, and supports vector arithmetic,
 * distance, angle, parallel and perpendicular tests on it. Constructors that pass bVerifyLength
 * true go through set, which scales the input to unit length, snaps near-axis input to an exact ±1
 * axis and zeroes input that is too short. With false, the components are stored as given. The op_
 * methods that take a ref parameter build a new object and assign it to that parameter, so callers
 * may pass null or a throwaway instance. Sums, differences, scaled results and cross products come
 * back as APIVector3d because they are generally not unit length, and isParallel with an
 * APIVector3d delegates to that class.
 */
namespace WSMDotNetWrapper
{
    using System;

    public class APIUnitVector3d
    {
        public double x;
        public double y;
        public double z;

        /// <summary>
        /// These use bVerifyLength false, so kNull stays the zero vector instead of going through
        /// set. The readonly modifier fixes only the reference; the x, y and z fields of these
        /// shared instances stay writable.
        /// </summary>
        public static readonly APIUnitVector3d kNull = new WSMDotNetWrapper.APIUnitVector3d(0.0,0.0,0.0,false);
        public static readonly APIUnitVector3d kXDir = new WSMDotNetWrapper.APIUnitVector3d(1.0,0.0,0.0,false);
        public static readonly APIUnitVector3d kYDir = new WSMDotNetWrapper.APIUnitVector3d(0.0,1.0,0.0,false);
        public static readonly APIUnitVector3d kZDir = new WSMDotNetWrapper.APIUnitVector3d(0.0,0.0,1.0,false);

        /// <summary>
        /// With bVerifyLength true the input is normalized through set; with false v is copied as
        /// is, even if its length is not 1.
        /// </summary>
        public APIUnitVector3d(WSMDotNetWrapper.APIVector3d v, bool bVerifyLength)
        {
            this.set(v.x, v.y, v.z, bVerifyLength);
        }

        public APIUnitVector3d(WSMDotNetWrapper.APIUnitVector3d v)
        {
            this.x = v.x;
            this.y = v.y;
            this.z = v.z;
        }

        public APIUnitVector3d(double xx, double yy, double zz, bool bVerifyLength)
        {
            this.set(xx, yy, zz, bVerifyLength);
        }

        /// <summary>
        /// The default instance is the zero vector, which isExactNull reports as true and which
        /// isParallel and isPerpend answer false for.
        /// </summary>
        public APIUnitVector3d()
        {
            this.x = 0.0;
            this.y = 0.0;
            this.z = 0.0;
        }

        public WSMDotNetWrapper.APIUnitVector3d op_Assign(WSMDotNetWrapper.APIUnitVector3d v)
        {
            this.x = v.x;
            this.y = v.y;
            this.z = v.z;
            return this;
        }

        /// <summary>
        /// Adds component-wise; for two unit inputs the resulting APIVector3d has a length between
        /// 0 and 2, so it is not returned as a unit vector.
        /// </summary>
        public void op_Addition(ref APIVector3d a, WSMDotNetWrapper.APIUnitVector3d v) =>
            a = new APIVector3d((v.x + this.x), (v.y + this.y), (v.z + this.z));

        /// <summary>
        /// Negation keeps the length, so the new instance skips normalization.
        /// </summary>
        public void op_UnaryNegation(ref APIUnitVector3d a)
        {
            a = new APIUnitVector3d(-this.x, -this.y, -this.z, false);
        }

        public void op_Subtraction(ref APIVector3d a, WSMDotNetWrapper.APIUnitVector3d v)
        {
            a = new APIVector3d(this.x - v.x, this.y - v.y, this.z - v.z);
        }

        /// <summary>
        /// Dot product; between two unit vectors it is the cosine of the angle between them, which
        /// angle and isPerpend rely on.
        /// </summary>
        public double op_Modulus(WSMDotNetWrapper.APIVector3d v)
        {
            return (((v.y * this.y) + (v.x * this.x)) + (v.z * this.z));
        }

        public double op_Modulus(WSMDotNetWrapper.APIUnitVector3d v)
        {
            return (((v.y * this.y) + (v.x * this.x)) + (v.z * this.z));
        }

        public void op_Multiply(ref APIVector3d a, double scalar) =>
            a = new APIVector3d(this.x * scalar, (this.y * scalar), (this.z * scalar));

        /// <summary>
        /// Cross product this × v: for this = (1,0,0) and v = (0,1,0) the result is (0,0,1).
        /// Swapping the operands flips the sign.
        /// </summary>
        public void op_Multiply(ref APIVector3d a, WSMDotNetWrapper.APIVector3d v)
        {
            double ax = this.x;
            double ay = this.y;
            double az = this.z;
            double y = v.y;
            double x = v.x;
            double z = v.z;
            a = new WSMDotNetWrapper.APIVector3d(((z * ay) - (az * y)), ((az * x) - (z * ax)), ((ax * y) - (ay * x)));
        }

        public void op_Multiply(ref APIVector3d a, WSMDotNetWrapper.APIUnitVector3d v)
        {
            double ax = this.x;
            double ay = this.y;
            double az = this.z;
            double y = v.y;
            double x = v.x;
            double z = v.z;
            a = new WSMDotNetWrapper.APIVector3d(((z * ay) - (az * y)), ((az * x) - (z * ax)), ((ax * y) - (ay * x)));
        }

        /// <summary>
        /// A zero scalar is not checked and gives infinite or NaN components, as with any double
        /// division.
        /// </summary>
        public void op_Division(ref APIVector3d a, double scalar)
        {
            a = new APIVector3d((this.x / scalar), (this.y / scalar), (this.z / scalar));
        }

        public double dist(WSMDotNetWrapper.APIUnitVector3d v)
        {
            APIVector3d diff = new APIVector3d();
            this.op_Subtraction(ref diff, v);
            return diff.length();
        }

        public double distSqrd(WSMDotNetWrapper.APIUnitVector3d v)
        {
            APIVector3d diff = new APIVector3d();
            this.op_Subtraction(ref diff, v);
            return diff.lengthSqrd();
        }

        /// <summary>
        /// Manhattan distance, the sum of absolute component differences: (1,0,0) to (0,1,0) gives
        /// 2, where dist gives about 1.414.
        /// </summary>
        public double distRect(WSMDotNetWrapper.APIUnitVector3d v)
        {
            APIVector3d diff = new APIVector3d();
            this.op_Subtraction(ref diff, v);
            return diff.lengthRect();
        }

        /// <summary>
        /// epsSqrd is compared against the squared distance, so a distance tolerance of 1e-3 is
        /// passed as 1e-6.
        /// </summary>
        public bool isEqual(WSMDotNetWrapper.APIUnitVector3d v, double epsSqrd)
        {
            APIVector3d diff = new APIVector3d();
            this.op_Subtraction(ref diff, v);
            double distance = diff.lengthSqrd();
            return (distance <= epsSqrd);
        }

        public bool isEqualRect(WSMDotNetWrapper.APIUnitVector3d v, double epsRect)
        {
            APIVector3d diff = new APIVector3d();
            this.op_Subtraction(ref diff, v);
            return (diff.lengthRect() <= epsRect);
        }

        /// <summary>
        /// Assumes both vectors have unit length and uses their dot product as the cosine. The
        /// clamps at ±0.9999999999 return exactly π or 0 near the ends. They also keep a dot
        /// product that rounding pushes slightly past ±1 away from Math.Acos, which would return
        /// NaN.
        /// </summary>
        public double angle(WSMDotNetWrapper.APIUnitVector3d other)
        {
            double d = other.y * this.y + other.x * this.x + other.z * this.z;

            if (d <= -0.9999999999)
            {
                return 3.1415926535897931;
            }

            if (d >= 0.9999999999)
            {
                return 0.0;
            }

            return Math.Acos(d);
        }

        /// <summary>
        /// Picks a helper axis that is not close to this direction: Y when |x| and |y| are both
        /// below 1/64 (the vector lies near the Z axis), otherwise Z. The cross product axis × this
        /// is perpendicular to both and is then normalized. For example, this = (1,0,0) uses Z and
        /// gives Z × X = (0,1,0). For the zero vector the cross product is zero, and set returns
        /// the zero vector.
        /// </summary>
        public void perpend(ref APIUnitVector3d a)
        {
            APIUnitVector3d axis;
            if ((Math.Abs(this.x) < 0.015625) && (Math.Abs(y) < 0.015625))
            {
                axis = new WSMDotNetWrapper.APIUnitVector3d(0.0, 1.0, 0.0, false);
            }
            else
            {
                axis = new WSMDotNetWrapper.APIUnitVector3d(0.0, 0.0, 1.0, false);
            }
            APIVector3d cross = new APIVector3d();
            axis.op_Multiply(ref cross, this);
            a = new APIUnitVector3d(cross, true);
        }

        /// <summary>
        /// Multiplies by the 3×3 block read through op_FunctionCall(row, column) with indices 0 to
        /// 2 only, so no further entries of the transform are read. Each output component is one
        /// row of that block dotted with (x, y, z). All three are computed from the old components
        /// before op_Assign overwrites them. The result is renormalized through set, so a scaling
        /// in the transform does not change the length.
        /// </summary>
        public void op_MultiplicationAssignment(WSMDotNetWrapper.APITransf3d transform)
        {
            WSMDotNetWrapper.APIUnitVector3d result;
            double m21y = transform.op_FunctionCall(2, 1) * this.y;
            double row2 = transform.op_FunctionCall(2, 0) * this.x + m21y;
            double m11y = transform.op_FunctionCall(1, 1) * this.y;
            double row1 = transform.op_FunctionCall(1, 0) * this.x + m11y;
            double m01y = transform.op_FunctionCall(0, 1) * this.y;
            double row0 = transform.op_FunctionCall(0, 0) * this.x + m01y;
            result = new WSMDotNetWrapper.APIUnitVector3d((transform.op_FunctionCall(0, 2) * this.z + row0), (transform.op_FunctionCall(1, 2) * this.z + row1), (transform.op_FunctionCall(2, 2) * this.z + row2), true);
            this.op_Assign(result);
        }

        /// <summary>
        /// Returns false for the exact zero vector. Otherwise it copies this into an APIVector3d
        /// and uses that class's isParallel, which normalizes both sides, so other need not be unit
        /// length.
        /// </summary>
        public bool isParallel(WSMDotNetWrapper.APIVector3d other, double epsNorSqrd)
        {
            if ((this != null) && !this.isExactNull())
            {
                return new WSMDotNetWrapper.APIVector3d(this).isParallel(other, epsNorSqrd);
            }
            return false;
        }

        /// <summary>
        /// Treats both as unit vectors: they are parallel when the squared length of their
        /// difference (same direction) or of their sum (opposite direction) is within epsNorSqrd.
        /// For unit vectors |a − b|² = 2 − 2cos θ, so (1,0,0) and (−1,0,0) fail the first test with
        /// 4 and pass the second with 0. The ref outputs start as null because op_Subtraction and
        /// op_Addition replace them.
        /// </summary>
        public bool isParallel(WSMDotNetWrapper.APIUnitVector3d other, double epsNorSqrd)
        {
            if (!this.isExactNull() && !other.isExactNull())
            {
                APIVector3d difference = null;
                APIVector3d sum = null;
                this.op_Subtraction(ref difference, other);
                if (difference.lengthSqrd() > epsNorSqrd)
                {
                    this.op_Addition(ref sum, other);
                    if (sum.lengthSqrd() > epsNorSqrd)
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares the absolute cosine strictly against epsNor, so a dot product equal to epsNor
        /// is not perpendicular. Either exact zero vector makes the result false.
        /// </summary>
        public bool isPerpend(WSMDotNetWrapper.APIUnitVector3d other, double epsNor)
        {
            if (!this.isExactNull() && !other.isExactNull())
            {
                return (Math.Abs(this.op_Modulus(other)) < epsNor);
            }
            return false;
        }

        /// <summary>
        /// Uses exact equality, so tiny nonzero components count as non-null; −0.0 compares equal
        /// to 0.0.
        /// </summary>
        public bool isExactNull() =>
            ((this.x == 0.0) && (this.y == 0.0) && (this.z == 0.0));

        /// <summary>
        /// Returns the index 0, 1 or 2 of the largest absolute component, with ties going to the
        /// lower index: (1,1,0) gives 0 and (0,2,−2) gives 1.
        /// </summary>
        public int dominantDirection()
        {
            double a = Math.Abs(this.x);
            double absY = Math.Abs(this.y);
            if ((a >= absY) && (a >= Math.Abs(this.z)))
            {
                return 0;
            }
            if (absY >= Math.Abs(this.z))
            {
                return 1;
            }
            return 2;
        }

        /// <summary>
        /// Starts from the X axis and switches to Y when this is parallel to X within a squared
        /// tolerance of 1e-20. It then forms (this × axis) × this, which lies in the plane of this
        /// and the helper axis and is perpendicular to this. For this = (0,0,1): this × X =
        /// (0,1,0), then (0,1,0) × (0,0,1) = (1,0,0). A zero vector skips the check and ends as the
        /// zero vector after normalization.
        /// </summary>
        public void CreateArbitraryPerpendicularVector3D(ref APIUnitVector3d a)
        {
            APIVector3d axis = new APIVector3d(1.0, 0.0, 0.0);
            APIVector3d result = new APIVector3d();
            APIVector3d cross = new APIVector3d();
            if (this != null && !this.isExactNull())
            {
                APIVector3d yAxis;
                if (new APIVector3d(this).isParallel(axis, 1E-20))
                {
                    yAxis = new WSMDotNetWrapper.APIVector3d(0.0, 1.0, 0.0);
                    axis.op_Assign(yAxis);
                }
            }
            this.op_Multiply(ref cross, axis);
            cross.op_Multiply(ref result, this);
            a = new APIUnitVector3d(result, true);
        }

        /// <summary>
        /// Stores the components, then with bVerifyLength scales them to unit length. If one
        /// component's magnitude already reaches the full length, the others are negligible and the
        /// vector snaps to an exact axis of matching sign, so (0,−2,0) becomes (0,−1,0). Otherwise
        /// each component is divided by the length, so (3,4,0) becomes (0.6,0.8,0). A squared
        /// length of 1e-24 or less gives the zero vector. Returns this for chaining.
        /// </summary>
        public WSMDotNetWrapper.APIUnitVector3d set(double xx, double yy, double zz, bool bVerifyLength)
        {
            this.x = xx;
            this.y = yy;
            this.z = zz;
            if (bVerifyLength)
            {
                double a = xx * xx + yy * yy + zz * zz;
                if (a > 1E-24)
                {
                    a = Math.Sqrt(a);
                    if (Math.Abs(xx) >= a)
                    {
                        this.x = HasNegativeSign(xx) ? -1.0 : 1.0;
                        this.z = 0.0;
                        this.y=0.0;
                        return this;
                    }
                    if (Math.Abs(yy) >= a)
                    {
                        this.y = HasNegativeSign(yy) ? -1.0 : 1.0;
                        this.z = 0.0;
                        this.x = 0.0;
                        return this;
                    }
                    if (Math.Abs(zz) >= a)
                    {
                        this.z = HasNegativeSign(zz) ? -1.0 : 1.0;
                        this.y = 0.0;
                        this.x = 0.0;
                        return this;
                    }
                    this.x/=a;
                    this.y/=a;
                    this.z/=a;
                    return this;
                }
                this.zero();
            }
            return this;
        }

        /// <summary>
        /// Reads the IEEE sign bit, so −0.0 counts as negative, unlike a value &lt; 0 test.
        /// </summary>
        private static bool HasNegativeSign(double value)
        {
            return BitConverter.DoubleToInt64Bits(value) < 0;
        }

        public WSMDotNetWrapper.APIUnitVector3d zero()
        {
            this.z = 0.0;
            this.y = 0.0;
            this.x = 0.0;
            return this;
        }

        /// <summary>
        /// Works in place and returns this, unlike op_UnaryNegation, which builds a new instance;
        /// no renormalization is needed because the length is unchanged.
        /// </summary>
        public APIUnitVector3d negate()
        {
            this.x = this.x * -1;
            this.y = this.y * -1;
            this.z = this.z * -1;
            return this;
        }
    }
}
