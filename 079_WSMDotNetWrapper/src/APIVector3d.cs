/*
 * Represents a general 3D vector with public x, y and z fields, with arithmetic, normalization,
 * distances, angles, and parallel and perpendicular tests. The op_ methods that take a ref
 * parameter build a new APIVector3d and assign it there. The *Assignment methods change this
 * instance in place, and normalize, scale, set, zero and negate also do so and return this for
 * chaining. Direction tests either normalize their inputs first through getNormalized or, as in
 * isParallelNorm and angleBetweenNormalized, expect unit vectors. Normalization treats a length of
 * 1e-12 or less as zero, and the resulting zero vector makes isParallel and isPerpend false and
 * angle 0.
 */
namespace WSMDotNetWrapper
{
    using System;

    public class APIVector3d
    {
        /// <summary>
        /// Index 0 reads x, 1 reads y, and any other value, including negative ones, reads z. There
        /// is no setter.
        /// </summary>
        public double this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

        public double x;
        public double y;
        public double z;

        /// <summary>
        /// The readonly modifier fixes only the reference; the fields of these shared instances
        /// stay writable, and a write is seen by every user.
        /// </summary>
        public static readonly APIVector3d kNull = new WSMDotNetWrapper.APIVector3d(0.0,0.0,0.0);
        public static readonly APIVector3d kXDir = new WSMDotNetWrapper.APIVector3d(1.0,0.0,0.0);
        public static readonly APIVector3d kYDir = new WSMDotNetWrapper.APIVector3d(0.0,1.0,0.0);
        public static readonly APIVector3d kZDir = new WSMDotNetWrapper.APIVector3d(0.0,0.0,1.0);

        /// <summary>
        /// Copies a unit vector's components unchanged, so the new vector has whatever length the
        /// source has.
        /// </summary>
        public APIVector3d(WSMDotNetWrapper.APIUnitVector3d v)
        {
            this.x = v.x;
            this.y = v.y;
            this.z = v.z;
        }

        public APIVector3d(WSMDotNetWrapper.APIVector3d v)
        {
            this.x = v.x;
            this.y = v.y;
            this.z = v.z;
        }

        public APIVector3d(double xx, double yy, double zz)
        {
            this.x = xx;
            this.y = yy;
            this.z = zz;
        }

        public APIVector3d()
        {
            this.x = 0.0;
            this.y = 0.0;
            this.z = 0.0;
        }

        /// <summary>
        /// Returns early when v is this same instance; every other case copies the three
        /// components.
        /// </summary>
        public WSMDotNetWrapper.APIVector3d op_Assign(WSMDotNetWrapper.APIVector3d v)
        {
            if (this == v)
            {
                return this;
            }
            this.x = v.x;
            this.y = v.y;
            this.z = v.z;
            return this;
        }

        public void op_Addition(ref APIVector3d a, WSMDotNetWrapper.APIVector3d v) => 
            a = new APIVector3d((v.x + this.x), (v.y + this.y), (v.z + this.z));

        public void op_UnaryNegation(ref APIVector3d a)
        {
            a = new APIVector3d(-this.x, -this.y, -this.z);
        }

        public void op_Subtraction(ref APIVector3d a, WSMDotNetWrapper.APIVector3d v)
        {
            a = new APIVector3d(this.x - v.x, this.y - v.y, this.z - v.z);
        }

        /// <summary>
        /// Dot product with a unit vector, using the same formula as the APIVector3d overload.
        /// </summary>
        public double op_Modulus(WSMDotNetWrapper.APIUnitVector3d v)
        {
            return (((v.y * this.y) + (v.x * this.x)) + (v.z * this.z));
        }

        public double op_Modulus(WSMDotNetWrapper.APIVector3d v)
        {
            return (((v.y * this.y) + (v.x * this.x)) + (v.z * this.z));
        }

        public void op_Multiply(ref APIVector3d a, double scalar) =>
            a = new APIVector3d(this.x * scalar, (this.y * scalar), (this.z * scalar));

        /// <summary>
        /// Cross product this × v, as in the APIVector3d overload; the extra copy into result
        /// leaves the values unchanged.
        /// </summary>
        public void op_Multiply(ref APIVector3d a, WSMDotNetWrapper.APIUnitVector3d v)
        {
            APIVector3d result;
            double ax = this.x;
            double ay = this.y;
            double az = this.z;
            double y = v.y;
            double x = v.x;
            double z = v.z;
            APIVector3d cross = new WSMDotNetWrapper.APIVector3d(((z * ay) - (az * y)), ((az * x) - (z * ax)), ((ax * y) - (ay * x)));
            result = new WSMDotNetWrapper.APIVector3d(cross);
            a = result;
        }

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

        /// <summary>
        /// A zero scalar is not checked and gives infinite or NaN components, as with any double
        /// division.
        /// </summary>
        public void op_Division(ref APIVector3d a, double scalar)
        {
            a = new APIVector3d((this.x / scalar), (this.y / scalar), (this.z / scalar));
        }

        public double length()
        {
            double ax = this.x;
            double ay = this.y;
            double az = this.z;
            return Math.Sqrt(ax * ax + ay * ay + az * az);
        }

        public double lengthSqrd()
        {
            double ax = this.x;
            double ay = this.y;
            double az = this.z;
            return (((ax * ax) + (ay * ay)) + (az * az));
        }

        /// <summary>
        /// Sum of absolute components (L1 length): (3,−4,0) gives 7, where length gives 5.
        /// </summary>
        public double lengthRect() =>
            Math.Abs(this.y) + Math.Abs(this.x) + Math.Abs(this.z);

        /// <summary>
        /// Normalizes in place; a length of 1e-12 or less zeroes the vector instead of dividing by
        /// a near-zero value. Unlike APIUnitVector3d.set, it does not snap near-axis vectors to
        /// exact axes.
        /// </summary>
        public APIVector3d normalize()
        {
            double len = this.length();
            if (len > 1E-12)
            {
                this.x /= len;
                this.y /= len;
                this.z /= len;
            }
            else
            {
                this.zero();
            }
            return this;
        }

        /// <summary>
        /// Leaves this unchanged and assigns to a either a new normalized copy or, under the same
        /// 1e-12 cut-off as normalize, a new zero vector. The object previously held in a is not
        /// modified.
        /// </summary>
        public void getNormalized(ref APIVector3d a)
        {
            double len = this.length();
            if (len > 1E-12)
            {
                a = new APIVector3d((this.x / len), (this.y / len), (this.z / len));
            }
            else
            {
                a = new WSMDotNetWrapper.APIVector3d(0.0, 0.0, 0.0);
            }
        }

        public double dist(WSMDotNetWrapper.APIVector3d v)
        {
            APIVector3d diff = new APIVector3d();
            this.op_Subtraction(ref diff, v);
            return diff.length();
        }

        public double distSqrd(WSMDotNetWrapper.APIVector3d v)
        {
            APIVector3d diff = new APIVector3d();
            this.op_Subtraction(ref diff, v);
            return diff.lengthSqrd();
        }

        public double distRect(WSMDotNetWrapper.APIVector3d v)
        {
            APIVector3d diff = new APIVector3d();
            this.op_Subtraction(ref diff, v);
            return diff.lengthRect();
        }

        public bool isEqual(WSMDotNetWrapper.APIVector3d v, double epsSqrd)
        {
            APIVector3d diff = new APIVector3d();
            this.op_Subtraction(ref diff, v);
            double distance = diff.lengthSqrd();
            return (distance <= epsSqrd);
        }

        /// <summary>
        /// Uses a fixed tolerance of 1e-5 on the squared distance, so points about 0.00316 apart
        /// still count as equal.
        /// </summary>
        public bool isAlmostEqual(WSMDotNetWrapper.APIVector3d v)
        {
            APIVector3d diff = new APIVector3d();
            this.op_Subtraction(ref diff, v);
            double distance = diff.lengthSqrd();
            return (distance <= 1E-05);
        }

        public bool isEqualRect(WSMDotNetWrapper.APIVector3d v, double epsRect)
        {
            APIVector3d diff = new APIVector3d();
            this.op_Subtraction(ref diff, v);
            return (diff.lengthRect() <= epsRect);
        }

        /// <summary>
        /// Normalizes copies of both vectors; if either was too short to normalize, the angle is
        /// reported as 0. The dot product of the unit copies is then clamped at ±0.9999999999
        /// before Math.Acos, as in APIUnitVector3d.angle. For example, (2,0,0) and (0,3,0)
        /// normalize to X and Y, the cosine is 0 and the result is π/2.
        /// </summary>
        public double angle(WSMDotNetWrapper.APIVector3d other)
        {
            WSMDotNetWrapper.APIVector3d v = null;
            this.getNormalized(ref v);
            WSMDotNetWrapper.APIVector3d d = null;
            other.getNormalized(ref d);
            if ((v.lengthSqrd() <= 1E-24) || (d.lengthSqrd() <= 1E-24))
            {
                return 0.0;
            }
            double cosine = v.op_Modulus(d);
            if (cosine <= -0.9999999999)
            {
                return 3.1415926535897931;
            }
            if (cosine >= 0.9999999999)
            {
                return 0.0;
            }
            return Math.Acos(cosine);
        }

        /// <summary>
        /// Skips normalization, so the result is an angle only when both vectors already have unit
        /// length; with other lengths the dot product is not a cosine.
        /// </summary>
        public double angleBetweenNormalized(WSMDotNetWrapper.APIVector3d other)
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

        public void op_AdditionAssignment(WSMDotNetWrapper.APIVector3d v)
        {
            this.x = v.x + this.x;
            this.y = v.y + this.y;
            this.z = v.z + this.z;
        }

        public void op_SubtractionAssignment(WSMDotNetWrapper.APIVector3d v)
        {
            this.x -= v.x;
            this.y -= v.y;
            this.z -= v.z;
        }

        /// <summary>
        /// Applies the 3×3 block read through op_FunctionCall(row, column) with indices 0 to 2,
        /// computing all outputs from the old components before op_Assign. Unlike the
        /// APIUnitVector3d version it does not renormalize, so a scaling transform changes the
        /// length.
        /// </summary>
        public void op_MultiplicationAssignment(WSMDotNetWrapper.APITransf3d transform)
        {
            APIVector3d result;
            double m21y = transform.op_FunctionCall(2, 1) * this.y;
            double row2 = transform.op_FunctionCall(2, 0) * this.x + m21y;
            double m11y = transform.op_FunctionCall(1, 1) * this.y;
            double row1 = transform.op_FunctionCall(1, 0) * this.x + m11y;
            double m01y = transform.op_FunctionCall(0, 1) * this.y;
            double row0 = transform.op_FunctionCall(0, 0) * this.x + m01y;
            result = new WSMDotNetWrapper.APIVector3d((transform.op_FunctionCall(0, 2) * this.z + row0), (transform.op_FunctionCall(1, 2) * this.z + row1), (transform.op_FunctionCall(2, 2) * this.z + row2));
            this.op_Assign(result);
        }

        public void op_MultiplicationAssignment(double scalar)
        {
            this.x *= scalar;
            this.y *= scalar;
            this.z *= scalar;
        }

        /// <summary>
        /// A zero scalar is not checked and gives infinite or NaN components.
        /// </summary>
        public void op_DivisionAssignment(double scalar)
        {
            this.x /= scalar;
            this.y /= scalar;
            this.z /= scalar;
        }

        /// <summary>
        /// Normalizes this first, then picks Y as the helper axis when the unit copy has |x| and
        /// |y| below 1/64, otherwise Z, and returns the normalized cross product axis × v. For
        /// example, this = (0,0,5) normalizes to (0,0,1), uses Y, and Y × Z gives (1,0,0). A zero
        /// vector yields the zero vector.
        /// </summary>
        public void perpend(ref APIVector3d a)
        {
            APIVector3d axis;
            WSMDotNetWrapper.APIVector3d v = null;
            this.getNormalized(ref v);
            if ((Math.Abs(v.x) < 0.015625) && (Math.Abs(v.y) < 0.015625))
            {
                axis = new WSMDotNetWrapper.APIVector3d(0.0, 1.0, 0.0);
            }
            else
            {
                axis = new WSMDotNetWrapper.APIVector3d(0.0, 0.0, 1.0);
            }
            APIVector3d perpendicular = new WSMDotNetWrapper.APIVector3d(axis);
            APIVector3d cross = new APIVector3d();
            perpendicular.op_Multiply(ref cross, v);
            perpendicular.op_Assign(cross);
            perpendicular.getNormalized(ref a);
        }

        /// <summary>
        /// epsSqrd is compared against the squared length, so a length tolerance of 1e-3 is passed
        /// as 1e-6.
        /// </summary>
        public bool isNull(double epsSqrd) =>
            (this.lengthSqrd() <= epsSqrd);

        /// <summary>
        /// Normalizes both before testing, so the input lengths do not matter. The vectors are
        /// parallel when the unit copies' difference (same direction) or sum (opposite direction)
        /// has a squared length within epsNorSqrd. Either vector with length 1e-12 or less makes
        /// the result false.
        /// </summary>
        public bool isParallel(WSMDotNetWrapper.APIVector3d other, double epsNorSqrd)
        {
            WSMDotNetWrapper.APIVector3d v = null;
            WSMDotNetWrapper.APIVector3d otherNormalized = null;
            this.getNormalized(ref v);
            other.getNormalized(ref otherNormalized);
            if (!v.isExactNull() && !otherNormalized.isExactNull())
            {
                APIVector3d difference = null;
                APIVector3d sum = null;
                v.op_Subtraction(ref difference, otherNormalized);
                if (difference.lengthSqrd() > epsNorSqrd)
                {
                    v.op_Addition(ref sum, otherNormalized);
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
        /// Runs the same test without normalizing: epsNorSqrd is compared against the raw
        /// difference and sum, so it measures direction only when both inputs already have unit
        /// length. Exactly zero inputs give false.
        /// </summary>
        public bool isParallelNorm(WSMDotNetWrapper.APIVector3d other, double epsNorSqrd)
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
        /// Converts this to a unit vector through APIUnitVector3d.set, which also snaps near-axis
        /// input to exact axes, and uses other as given, assuming it is unit length.
        /// </summary>
        public bool isPerpend(WSMDotNetWrapper.APIUnitVector3d other, double epsNor)
        {
            WSMDotNetWrapper.APIUnitVector3d v = new WSMDotNetWrapper.APIUnitVector3d(this, true);
            if (!v.isExactNull() && !other.isExactNull())
            {
                return (Math.Abs(v.op_Modulus(other)) < epsNor);
            }
            return false;
        }

        /// <summary>
        /// Normalizes both and compares the absolute cosine strictly against epsNor; a vector too
        /// short to normalize makes the result false.
        /// </summary>
        public bool isPerpend(WSMDotNetWrapper.APIVector3d other, double epsNor)
        {
            WSMDotNetWrapper.APIVector3d v = null;
            WSMDotNetWrapper.APIVector3d d = null;
            this.getNormalized(ref v);
            other.getNormalized(ref d);
            if (!v.isExactNull() && !d.isExactNull())
            {
                return (Math.Abs(v.op_Modulus(d)) < epsNor);
            }
            return false;
        }

        public bool isExactNull() =>
            ((this.x == 0.0) && (this.y == 0.0) && (this.z == 0.0));

        /// <summary>
        /// Ties go to the lower index: (1,1,0) gives 0 and (0,2,−2) gives 1.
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
        /// Stores the values as given, without the normalization that APIUnitVector3d.set can
        /// apply.
        /// </summary>
        public WSMDotNetWrapper.APIVector3d set(double xx, double yy, double zz)
        {
            this.x = xx;
            this.y = yy;
            this.z = zz;
            return this;
        }

        public WSMDotNetWrapper.APIVector3d zero()
        {
            this.z = 0.0;
            this.y = 0.0;
            this.x = 0.0;
            return this;
        }

        public APIVector3d negate()
        {
            this.x *= -1;
            this.y *= -1;
            this.z *= -1;
            return this;
        }

        /// <summary>
        /// Multiplies component-wise in place, so (1,2,3) scaled by (2,0,−1) becomes (2,0,−3);
        /// getScaled returns the same product as a new vector.
        /// </summary>
        public WSMDotNetWrapper.APIVector3d scale(WSMDotNetWrapper.APIVector3d v)
        {
            this.x = v.x * this.x;
            this.y = v.y * this.y;
            this.z = v.z * this.z;
            return this;
        }

        public void getScaled(ref APIVector3d a, WSMDotNetWrapper.APIVector3d v) =>
            a = new APIVector3d((v.x * this.x), (v.y * this.y), (v.z * this.z));
    }
}
