//  Various aux functions

using System;

using WSM;
using Math = System.Math;

namespace WSMDotNetWrapper
{
    //----------------------------------------------------------------------
    // Class: APIPoint3d
    //
    // Purpose: three-space Point data type
    //----------------------------------------------------------------------
    unsafe public class APIPoint3d
    {
        /// <summary>
        /// Index 0 gives x and 1 gives y; any other value, including negatives or 3, falls through
        /// to z rather than throwing.
        /// </summary>
        public double this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }


        /// <summary>
        /// Copies the three coordinates, so later changes to v do not affect this point.
        /// </summary>
        public APIPoint3d(APIPoint3d v)
        {
            x = v.x;
            y = v.y;
            z = v.z;
        }

        public APIPoint3d(double xx, double yy, double zz)
        {
            x = xx;
            y = yy;
            z = zz;
        }

        public APIPoint3d()
        {
            x = 0.0;
            y = 0.0;
            z = 0.0;
        }


        //   Assignment

        public APIPoint3d op_Assign(APIPoint3d v)
        {
            x = v.x;
            y = v.y;
            z = v.z;

            return this;
        }

        //   Addition

        public void op_Addition(ref APIPoint3d a, APIVector3d v)
        {
            // Every op_ method with a ref parameter leaves the receiver untouched and stores a
            // newly allocated result in a; an object a previously referenced is not modified, only
            // replaced.
            a = new APIPoint3d(v.x + x, v.y + y, v.z + z);
        }

        public void op_Addition(ref APIPoint3d a, APIPoint3d p)
        {
            a = new APIPoint3d(p.x + x, p.y + y, p.z + z);
        }

        //   Negation

        public void op_UnaryNegation(ref APIPoint3d a)
        {
            a = new APIPoint3d(-x, -y, -z);
        }

        //   Subtraction

        public void op_Subtraction(ref APIPoint3d a, APIVector3d v)
        {
            a = new APIPoint3d(x - v.x, y - v.y, z - v.z);
        }

        public void op_Subtraction(ref APIVector3d a, APIPoint3d p)
        {
            // The result is this minus p as a vector, so p1.op_Subtraction(ref d, p0) gives the
            // offset from p0 to p1.
            a = new APIVector3d(x - p.x, y - p.y, z - p.z);
        }

        //   Scalar multiplication

        public void op_Multiply(ref APIPoint3d a, double scalar)
        {
            a = new APIPoint3d(x * scalar, y * scalar, z * scalar);
        }

        //   Scalar division

        public void op_Division(ref APIPoint3d a, double scalar)
        {
            a = new APIPoint3d(x / scalar, y / scalar, z / scalar);
        }

        //   Inner product between point and vector or unit vector

        public double op_Modulus(APIUnitVector3d v)
        {
            // Plain dot product of the coordinates with the vector's components; the unit-vector
            // overload does not rely on v having length 1.
            return v.y * y + v.x * x + v.z * z;
        }

        public double op_Modulus(APIVector3d v)
        {
            return v.y * y + v.x * x + v.z * z;
        }


        //   Norm

        public double length()
        {
            double yy = y;
            double xx = x;
            double zz = z;

            return Math.Sqrt(xx * xx + yy * yy + zz * zz);
        }

        public double lengthSqrd()
        {
            double yy = y;
            double xx = x;
            double zz = z;

            return xx * xx + yy * yy + zz * zz;
        }

        /// <summary>
        /// Manhattan norm, the sum of absolute coordinates: (1, -2, 3) gives 6.
        /// </summary>
        public double lengthRect()
        {
            return Math.Abs(y) + Math.Abs(x) + Math.Abs(z);
        }

        //   Distance from another point

        public double dist(APIPoint3d p)
        {
            // xx holds the y difference and yy the x difference; both are squared and summed, so
            // the result does not depend on which name holds which.
            double yy = x - p.x;
            double xx = y - p.y;
            double zz = z - p.z;

            return Math.Sqrt(xx * xx + yy * yy + zz * zz);
        }

        /// <summary>
        /// Avoids the square root, so it is the cheaper form for comparisons against a squared
        /// tolerance.
        /// </summary>
        public double distSqrd(APIPoint3d p)
        {
            double yy = x - p.x;
            double xx = y - p.y;
            double zz = z - p.z;

            return xx * xx + yy * yy + zz * zz;
        }

        public double distRect(APIPoint3d p)
        {
            return Math.Abs(y - p.y) + Math.Abs(x - p.x) + Math.Abs(z - p.z);
        }

        //   Equality

        public bool isEqual(APIPoint3d p, double epsSqrd)
        {
            // The tolerance is compared with the squared distance, so callers pass a squared
            // value: a tolerance of 1e-3 means epsSqrd = 1e-6.
            return distSqrd(p) <= epsSqrd ? true : false;
        }

        public bool isEqualRect(APIPoint3d p, double epsRect)
        {
            // Uses the Manhattan distance, so epsRect is an unsquared per-sum tolerance: (0,0,0)
            // and (0.4,0.4,0) differ by 0.8.
            return distRect(p) <= epsRect ? true : false;
        }

        //   Other methods

        public void set(double xx, double yy, double zz)
        {
            x = xx;
            y = yy;
            z = zz;
        }

        public void zero()
        {
            x = 0.0;
            y = 0.0;
            z = 0.0;
        }

        /// <summary>
        /// Multiplies component by component in place and returns this: (1,2,3) scaled by (2,0,1)
        /// becomes (2,0,3).
        /// </summary>
        public APIPoint3d scale(APIVector3d v)
        {
            x = v.x * x;
            y = v.y * y;
            z = v.z * z;

            return this;
        }

        public void getScaled(ref APIPoint3d a, APIVector3d v)
        {
            a = new APIPoint3d(v.x * x, v.y * y, v.z * z);
        }

        //   Assignment

        public void op_AdditionAssignment(APIVector3d v)
        {
            x = x + v.x;
            y = y + v.y;
            z = z + v.z;
        }

        public void op_AdditionAssignment(APIPoint3d p)
        {
            x = x + p.x;
            y = y + p.y;
            z = z + p.z;
        }

        public void op_SubtractionAssignment(APIVector3d v)
        {
            x = x - v.x;
            y = y - v.y;
            z = z - v.z;
        }

        public void op_SubtractionAssignment(APIPoint3d p)
        {
            x = x - p.x;
            y = y - p.y;
            z = z - p.z;
        }

        public void op_MultiplicationAssignment(APITransf3d transf)
        {
            // The product from the transform is copied back field by field, so this object keeps
            // its identity and any other references to it see the transformed point.
            APIPoint3d tmp = transf.op_Multiply(this);

            x = tmp.x;
            y = tmp.y;
            z = tmp.z;
        }

        public void op_MultiplicationAssignment(double scalar)
        {
            x = x * scalar;
            y = y * scalar;
            z = z * scalar;
        }

        public void op_DivisionAssignment(double scalar)
        {
            x = x / scalar;
            y = y / scalar;
            z = z / scalar;
        }

        /// <summary>
        /// Applies the transform and then divides by the homogeneous weight w, taken from row 3 of
        /// the matrix together with this point's coordinates.
        /// </summary>
        public APIPoint3d project(APITransf3d transf)
        {
            double w;
            APIPoint3d tmp;
            tmp = transf.op_Multiply(this);
            // w = m33 + m30*x + m31*y + m32*z, read through op_FunctionCall with the row as the
            // first index. With m30 = m31 = m33 = 0 and m32 = 1, w equals z. This point's own
            // coordinates are used because project does not change them.
            w = transf.op_FunctionCall(3, 3) + (transf.op_FunctionCall(3, 2) * z + (transf.op_FunctionCall(3, 0) * x + transf.op_FunctionCall(3, 1) * y));
            return new APIPoint3d(tmp.x / w, tmp.y / w, tmp.z / w);
        }

        /// <summary>
        /// Accepts the point when it lies within 1e-6 of either endpoint, since the squared
        /// distance is compared with 1e-12. Otherwise it requires the offsets to the two endpoints
        /// to have a negative inner product.
        /// </summary>
        public bool isBetween(APIPoint3d p1, APIPoint3d p2)
        {
            if (distSqrd(p1) <= 1.0e-12 || distSqrd(p2) <= 1.0e-12)
                return true;
            APIVector3d toP1 = null, toP2 = null;
            p1.op_Subtraction(ref toP1, this);
            p2.op_Subtraction(ref toP2, this);
            // A negative value means the offsets point apart. With p1 = (0,0,0) and p2 = (2,0,0),
            // the point (1,0.5,0) gives offsets (-1,-0.5,0) and (1,-0.5,0) with product -0.75, so
            // it is accepted. The point (1,1,0) gives 0 and is rejected.
            return toP1.op_Modulus(toP2) < 0.0;
        }

        /// <summary>
        /// Shared by every caller. Only the reference is readonly, so calling set, zero or any
        /// assignment operator on it changes the value everyone sees.
        /// </summary>
        static public readonly APIPoint3d kNull = new APIPoint3d(0.0, 0.0, 0.0);


        //   Validity checking

        public bool isValid()
        {
            // Each coordinate must be finite and below 1e30 in magnitude. NaN fails too, because
            // every comparison with NaN is false.
            return (Math.Abs(this.x) < 1.0e+30 && Math.Abs(this.y) < 1.0e+30 && Math.Abs(this.z) < 1.0e+30);
        }

        public void toVector3d(ref APIVector3d a)
        {
            a = new APIVector3d(x, y, z);
        }

        //   Class Data Members

        public double x; //Cartesian coordinates for vector or/and point
        public double y;
        public double z;
    }

    //----------------------------------------------------------------------
    // Class: APITransf3d
    //      wrapper for the class Transf3d
    //----------------------------------------------------------------------
    unsafe public partial class APITransf3d : IDisposable
    {
        /// <summary>
        /// Pointer to the native transform. The wrapper creates it and frees it in release, and
        /// every accessor goes through WSMApiWraper with this pointer.
        /// </summary>
        unsafe private WSM.Transf3d* wsmTransf3d;

        public APITransf3d(APITransf3d another)
        {
            // The copy gets its own native matrix. The loop then copies all 16 entries of the 4x4
            // matrix, so the two wrappers never share storage.
            wsmTransf3d = (Transf3d*)WSMApiWraper.createTransf3d();
            ulong i, j;
            for (i = 0; i < 4; i++)
                for (j = 0; j < 4; j++)
                    WSMApiWraper.setTransf3dValue(wsmTransf3d, i, j, WSMApiWraper.getTransf3dValue(another.wsmTransf3d, i, j));
        }

        public APITransf3d()
        {
            // Entries not set later keep whatever createTransf3d gives a new native transform.
            wsmTransf3d = (Transf3d*)WSMApiWraper.createTransf3d();
        }

        private void release()
        {
            WSMApiWraper.deleteTransf3d(wsmTransf3d);
            // Cleared after deletion so the wrapper no longer holds the freed address.
            wsmTransf3d = null;
        }

        /// <summary>
        /// Reads entry (i1, i2). In project, row 3 is read as (3, j), so i1 is the row.
        /// </summary>
        unsafe public double op_FunctionCall(ulong i1, ulong i2)
        {
            return WSMApiWraper.getTransf3dValue(wsmTransf3d, i1, i2);
        }

        public APITransf3d multiply(APITransf3d t)
        {
            return op_Multiply(t);
        }

        //   Assignment
        unsafe public void setValue(ulong i1, ulong i2, double newValue)
        {
            WSMApiWraper.setTransf3dValue(wsmTransf3d, i1, i2, newValue);
        }

        unsafe public APITransf3d getTranslation()
        {
            // Starts from a freshly created transform and copies only entries (0,3), (1,3) and
            // (2,3), the translation column, into it. All other entries stay as the native
            // constructor leaves them.
            APITransf3d result = new APITransf3d();
            double v = WSMApiWraper.getTransf3dValue(wsmTransf3d, 0, 3);
            WSMApiWraper.setTransf3dValue(result.wsmTransf3d, 0, 3, v);
            v = WSMApiWraper.getTransf3dValue(wsmTransf3d, 1, 3);
            WSMApiWraper.setTransf3dValue(result.wsmTransf3d, 1, 3, v);
            v = WSMApiWraper.getTransf3dValue(wsmTransf3d, 2, 3);
            WSMApiWraper.setTransf3dValue(result.wsmTransf3d, 2, 3, v);
            return result;
        }

        unsafe public APITransf3d getNonTranslation()
        {
            // Copies the whole matrix and then zeros the translation column, so the rotation/scale
            // part and row 3 are kept.
            APITransf3d result = new APITransf3d(this);
            WSMApiWraper.setTransf3dValue(result.wsmTransf3d, 0, 3, 0.0);
            WSMApiWraper.setTransf3dValue(result.wsmTransf3d, 1, 3, 0.0);
            WSMApiWraper.setTransf3dValue(result.wsmTransf3d, 2, 3, 0.0);

            return result;
        }


        #region IDisposable Members

        /// <summary>
        /// Only an explicit Dispose (disposing == true) frees the native object; Dispose(false)
        /// releases nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                release();
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the garbage collector not to run a finalizer for this object, since the native
            // memory has already been released.
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    //----------------------------------------------------------------------
    // Class: APILine3d
    //----------------------------------------------------------------------
    unsafe public class APILine3d : IDisposable
    {
        /// <summary>
        /// Native line owned by this wrapper. It is created in the constructor and deleted in
        /// release.
        /// </summary>
        unsafe private WSM.Line3d* wsmLine;

        public APILine3d()
        {
            wsmLine = (Line3d*)WSMApiWraper.createLine3d();
        }

        private void release()
        {
            WSMApiWraper.deleteLine3d(wsmLine);
            wsmLine = null;
        }

        unsafe public bool isValid()
        {
            // Validity is decided entirely by the native line.
            return WSMApiWraper.isLine3dValid(wsmLine);
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                release();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    //----------------------------------------------------------------------
    // Class: APIInterval3d
    //
    //----------------------------------------------------------------------
    unsafe public class APIInterval3d : IDisposable
    {
        /// <summary>
        /// Native 3D interval owned by this wrapper. Every query below forwards this pointer to the
        /// matching WSMApiWraper function.
        /// </summary>
        unsafe private WSM.Interval3d* wsmInterval3d;

        public APIInterval3d(int value)
        {
            // The int argument is passed unchanged to the native constructor overload.
            wsmInterval3d = (Interval3d*)WSMApiWraper.createInterval3d(value);
        }

        public APIInterval3d()
        {
            wsmInterval3d = (Interval3d*)WSMApiWraper.createInterval3d();
        }

        private void release()
        {
            WSMApiWraper.deleteInterval3d(wsmInterval3d);
            wsmInterval3d = null;
        }

        unsafe public bool isNull()
        {
            return WSMApiWraper.isInterval3dNull(wsmInterval3d);
        }

        unsafe public void init()
        {
            WSMApiWraper.initInterval3d(wsmInterval3d);
        }

        unsafe public void enlarge(double howMuch)
        {
            // Changes the native interval in place; nothing is returned.
            WSMApiWraper.enlargeInterval3d(wsmInterval3d, howMuch);
        }

        /// <summary>
        /// Forwards the index i unchanged to the native call; no range check is made here.
        /// </summary>
        unsafe public double length(int i)
        {
            return WSMApiWraper.getInterval3dLength(wsmInterval3d, i);
        }

        unsafe public double length()
        {
            return WSMApiWraper.getInterval3dLength(wsmInterval3d);
        }

        unsafe public double lengthSqrd()
        {
            return WSMApiWraper.getInterval3dLengthSqrd(wsmInterval3d);
        }

        unsafe public double volume()
        {
            return WSMApiWraper.getInterval3dVolume(wsmInterval3d);
        }

        unsafe public double area()
        {
            return WSMApiWraper.getInterval3dArea(wsmInterval3d);
        }

        unsafe public double perimeter()
        {
            return WSMApiWraper.getInterval3dPerimeter(wsmInterval3d);
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                release();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    //----------------------------------------------------------------------
    // Class: APIPlane
    //
    // Purpose: three-space Plane data type
    //----------------------------------------------------------------------
    unsafe public class APIPlane : IDisposable
    {

        /// <summary>
        /// Native plane owned by this wrapper, released through Dispose.
        /// </summary>
        unsafe private WSM.Plane* wsmPlane;

        public APIPlane()
        {
            wsmPlane = (Plane*)WSMApiWraper.createPlane();
        }

        private void release()
        {
            WSMApiWraper.deletePlane(wsmPlane);
            wsmPlane = null;
        }

        unsafe public bool isValid()
        {
            return WSMApiWraper.isPlaneValid(wsmPlane);
        }

        unsafe public bool isEqual(APIPlane plane, double dTol)
        {
            // The caller's dTol is forwarded together with a fixed second tolerance. Both planes
            // must still hold live native pointers.
            return WSMApiWraper.isPlaneEqual(wsmPlane, plane.wsmPlane, dTol, 1.0e-20);
        }

        unsafe public bool isEquivalent(APIPlane plane, double dTol)
        {
            // Takes the same arguments as isEqual but calls the native equivalence test instead.
            return WSMApiWraper.isPlaneEquivalent(wsmPlane, plane.wsmPlane, dTol, 1.0e-20);
        }

        unsafe public APIPlane negate()
        {
            // Changes the native plane in place and returns this same wrapper for chaining.
            WSMApiWraper.negatePlane(wsmPlane);
            return this;
        }

        unsafe public APIUnitVector3d getNormal()
        {
            // Passes the plane pointer, cast to a unit-vector pointer, to APIClassConvert.Convert
            // and returns the result.
            return APIClassConvert.Convert((WSM.UnitVector3d*)wsmPlane);
        }
        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                release();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    //----------------------------------------------------------------------
    // Class: APIVector2d
    //
    // Purpose: two-space Vector data type
    //----------------------------------------------------------------------
    public class APIVector2d
    {
        public APIVector2d(APIVector2d v)
        {
            x = v.x;
            y = v.y;
        }

        public APIVector2d(double xx, double yy)
        {
            x = xx;
            y = yy;
        }

        public APIVector2d()
        {
            x = 0.0;
            y = 0.0;
        }

        //   Addition

        public void op_Addition(ref APIVector2d a, APIVector2d v)
        {
            // Stores a new vector in a and leaves the receiver unchanged, like the other
            // ref-result operators in this class.
            a = new APIVector2d(v.x + x, v.y + y);
        }

        //   Negation

        public void op_UnaryNegation(ref APIVector2d a)
        {
            a = new APIVector2d(-x, -y);
        }

        //   Subtraction

        public void op_Subtraction(ref APIVector2d a, APIVector2d v)
        {
            a = new APIVector2d(x - v.x, y - v.y);
        }

        //   Inner product

        public double op_Modulus(APIVector2d v)
        {
            // Dot product: (1,2)·(3,4) = 11.
            return v.y * y + v.x * x;
        }

        //   Scalar multiplication

        public void op_Multiply(ref APIVector2d a, double scalar)
        {
            a = new APIVector2d(x * scalar, y * scalar);
        }

        //   Scalar division

        public void op_Division(ref APIVector2d a, double scalar)
        {
            a = new APIVector2d(x / scalar, y / scalar);
        }

        //   Norm

        public double length()
        {
            double yy = y;
            double xx = x;
            return Math.Sqrt(xx * xx + yy * yy);
        }

        public double lengthSqrd()
        {
            double yy = y;
            double xx = x;
            return (xx * xx + yy * yy);
        }

        public double lengthRect()
        {
            return Math.Abs(y) + Math.Abs(x);
        }

        /// <summary>
        /// Normalizes in place and returns this. Squared length is compared with epsSqrd, so a
        /// vector shorter than sqrt(epsSqrd) becomes (0,0) instead of being divided by a near-zero
        /// length.
        /// </summary>
        public APIVector2d normalize(double epsSqrd)
        {
            double len = lengthSqrd();

            if (len > epsSqrd)
            {
                // The square root is taken only after the threshold test. For example, (3,4) has
                // squared length 25, so len is 5 and the vector becomes (0.6, 0.8).
                len = Math.Sqrt(len);
                x = x / len;
                y = y / len;
            }
            else
            {
                y = 0.0;
                x = 0.0;
            }

            return this;
        }

        /// <summary>
        /// Follows the same rule as normalize but writes a new vector to a and leaves this one
        /// unchanged.
        /// </summary>
        public void getNormalized(ref APIVector2d a, double epsSqrd)
        {
            double len = lengthSqrd();
            if (len > epsSqrd)
            {
                len = Math.Sqrt(len);
                a = new APIVector2d(x / len, y / len);
            }
            else
                a = new APIVector2d(0.0, 0.0);
        }

        //   Distance from another vector

        public double dist(APIVector2d v)
        {
            // The temporary created here is replaced by op_Subtraction, which assigns a new vector
            // through the ref. The distance is the length of this minus v.
            APIVector2d vec = new APIVector2d();
            op_Subtraction(ref vec, v);
            return vec.length();
        }

        public double distSqrd(APIVector2d v)
        {
            APIVector2d vec = new APIVector2d();
            op_Subtraction(ref vec, v);
            return vec.lengthSqrd();
        }

        public double distRect(APIVector2d v)
        {
            APIVector2d vec = new APIVector2d();
            op_Subtraction(ref vec, v);
            return vec.lengthRect();
        }

        //   Equality

        public bool isEqual(APIVector2d v, double epsSqrd)
        {
            APIVector2d vec = new APIVector2d();
            op_Subtraction(ref vec, v);
            return vec.lengthSqrd() <= epsSqrd ? true : false;
        }

        public bool isEqualRect(APIVector2d v, double epsRect)
        {
            APIVector2d vec = new APIVector2d();
            op_Subtraction(ref vec, v);
            return vec.lengthRect() <= epsRect ? true : false;
        }

        /// <summary>
        /// Exact comparison with zero; -0.0 also counts as zero because -0.0 == 0.0.
        /// </summary>
        public bool isExactNull()
        {
            return (x == 0.0 && y == 0.0 ? true : false);
        }

        /// <summary>
        /// Normalizes both vectors first, so magnitude does not matter. A vector with squared
        /// length at or below 1e-24 becomes (0,0) and makes the result false.
        /// </summary>
        public bool isParallel(APIVector2d v, double epsNorSqrd)
        {

            APIVector2d combined = null, unitThis = null, unitOther = null;
            getNormalized(ref unitThis, 1.0e-24);
            v.getNormalized(ref unitOther, 1.0e-24);

            if (!unitThis.isExactNull() && !unitOther.isExactNull())
            {
                // Checks both the difference and the sum of the unit vectors, so opposite
                // directions also count as parallel. For (1,0) and (-2,0), the difference has
                // squared length 4 but the sum has 0, so the result is true.
                unitThis.op_Subtraction(ref combined, unitOther);
                if (combined.lengthSqrd() <= epsNorSqrd)
                    return true;
                unitThis.op_Addition(ref combined, unitOther);
                return combined.lengthSqrd() <= epsNorSqrd;
            }
            return false;
        }

        public bool isPerpend(APIVector2d v, double epsNor)
        {
            APIVector2d unitThis = null, unitOther = null;
            getNormalized(ref unitThis, 1.0e-24);
            v.getNormalized(ref unitOther, 1.0e-24);

            if (!unitThis.isExactNull() && !unitOther.isExactNull())
            {
                // The absolute dot product of the unit vectors is compared with epsNor without
                // squaring. For example, (1,0) and (0.001,1) give about 0.001, which is
                // perpendicular for epsNor = 0.01.
                return Math.Abs(unitThis.op_Modulus(unitOther)) < epsNor ? true : false;
            }
            return false;
        }

        //   Assignment

        public void op_AdditionAssignment(APIVector2d v)
        {
            x = x + v.x;
            y = y + v.y;
        }

        public void op_SubtractionAssignment(APIVector2d v)
        {
            x = x - v.x;
            y = y - v.y;
        }

        public void op_MultiplicationAssignment(double scalar)
        {
            x = x * scalar;
            y = y * scalar;
        }

        public void op_DivisionAssignment(double scalar)
        {
            x = x / scalar;
            y = y / scalar;
        }

        public void perpend(ref APIVector2d a)
        {
            // Rotates by +90 degrees, counterclockwise: (1,0) becomes (0,1), and (0,1) becomes
            // (-1,0).
            a = new APIVector2d(-y, x);
        }

        /// <summary>
        /// Returns the unsigned angle between the directions in radians, in the range 0 to pi. It
        /// returns 0 when either vector normalizes to null.
        /// </summary>
        public double angle(APIVector2d aV, double epsNor)
        {
            APIVector2d v1 = null, v2 = null;
            getNormalized(ref v1, 1.0e-24);
            aV.getNormalized(ref v2, 1.0e-24);

            // The 1e-12 check catches vectors that getNormalized zeroed because they were too
            // short.
            if ((v1.lengthSqrd() > 1.0e-12) &&
                (v2.lengthSqrd() > 1.0e-12))
            {
                 double v = v1.op_Modulus(v2);

                // Dots within epsNor of -1 or +1 are snapped to pi or 0. This also keeps Math.Acos
                // from getting values just outside [-1,1] through rounding, which would give NaN.
                // With epsNor = 1e-9, a dot of -0.9999999999 returns pi.
                if (v <= epsNor - 1.0)
                    return 3.1415926535897931;
                else
                    if (v >= (1.0 - epsNor))
                        return 0.0;
                    else
                        return Math.Acos(v);
            }

            return 0.0;
        }

        /// <summary>
        /// Does not normalize, so both vectors must already be unit length. Otherwise the dot
        /// product is not a cosine and the snapping thresholds mean nothing.
        /// </summary>
        public double angleBetweenNormalized(APIVector2d aV, double epsNor)
        {

            double dot = aV.y * y + aV.x * x; ;
            if (dot <= epsNor - 1.0)
                return 3.1415926535897931;
            else
                if (dot >= (1.0 - epsNor))
                    return 0.0;
                else
                    return Math.Acos(dot);
        }

        public bool isNull(double epsSqrd)
        {
            // The tolerance is squared, as in isEqual.
            return lengthSqrd() <= epsSqrd ? true : false;
        }

        public APIVector2d set(double xx, double yy)
        {
            x = xx;
            y = yy;
            return this;
        }

        public APIVector2d zero()
        {
            y = 0.0;
            x = 0.0;
            return this;
        }

        public APIVector2d scale(APIVector2d v)
        {
            x = v.x * x;
            y = v.y * y;
            return this;
        }

        public void getScaled(ref APIVector2d a, APIVector2d v)
        {
            a = new APIVector2d(v.x * x, v.y * y);
        }

        /// <summary>
        /// Shared instances; only the references are readonly. Changing x or y through them affects
        /// every user.
        /// </summary>
        static public readonly APIVector2d kNull = new APIVector2d(0.00, 0.00);

        static public readonly APIVector2d kXDir = new APIVector2d(1.0, 0.0);        // X axis unit vector Ix

        static public readonly APIVector2d kYDir = new APIVector2d(0.0, 1.0);        // Y axis unit vector Iy

        public double x;             //Cartesian coordinates for vector or/and point

        public double y;
    }

    //----------------------------------------------------------------------
    // Class: APIPoint2d
    //
    // Purpose: two-space Point data type
    //----------------------------------------------------------------------
    public class APIPoint2d
    {

        public APIPoint2d(APIPoint2d v)
        {
            x = v.x;
            y = v.y;
        }

        public APIPoint2d(double xx, double yy)
        {
            x = xx;
            y = yy;
        }

        public APIPoint2d()
        {
            x = 0.0;
            y = 0.0;
        }


        //   Addition

        public void op_Addition(ref APIPoint2d a, APIVector2d v)
        {
            // The point plus a vector gives a new point, stored through a; the receiver is
            // unchanged.
            a = new APIPoint2d(v.x + x, v.y + y);
        }

        public void op_Addition(ref APIPoint2d a, APIPoint2d p)
        {
            a = new APIPoint2d(p.x + x, p.y + y);
        }

        //   Negation

        public void op_UnaryNegation(ref APIPoint2d a)
        {
            a = new APIPoint2d(-x, -y);
        }

        //   Subtraction

        public void op_Subtraction(ref APIPoint2d a, APIVector2d v)
        {
            a = new APIPoint2d(x - v.x, y - v.y);
        }

        /// <summary>
        /// The result is the vector from p to this point, this minus p.
        /// </summary>
        public void op_Subtraction(ref APIVector2d a, APIPoint2d p)
        {
            a = new APIVector2d(x - p.x, y - p.y);
        }

        //   Scalar multiplication

        public void op_Multiply(ref APIPoint2d a, double scalar)
        {
            a = new APIPoint2d(x * scalar, y * scalar);
        }

        //   Scalar division

        public void op_Division(ref APIPoint2d a, double scalar)
        {
            a = new APIPoint2d(x / scalar, y / scalar);
        }

        //   Inner product between point and vector 

        public double op_Modulus(APIVector2d v)
        {
            // Dot product of the point's coordinates with the vector.
            return v.y * y + v.x * x;
        }


        //   Norm

        public double length()
        {
            double yy = y;
            double xx = x;

            return Math.Sqrt(xx * xx + yy * yy);
        }

        public double lengthSqrd()
        {
            double yy = y;
            double xx = x;

            return (xx * xx + yy * yy);
        }

        public double lengthRect()
        {
            return Math.Abs(y) + Math.Abs(x);
        }

        //   Distance from another point

        public double dist(APIPoint2d p)
        {
            // xx holds the y difference and yy the x difference. Both are squared and summed, so
            // the result is the usual Euclidean distance.
            double yy = x - p.x;
            double xx = y - p.y;
            return Math.Sqrt(xx * xx + yy * yy);
        }

        public double distSqrd(APIPoint2d p)
        {
            double yy = x - p.x;
            double xx = y - p.y;
            return (xx * xx + yy * yy);
        }

        public double distRect(APIPoint2d p)
        {
            // Manhattan distance: (0,0) to (3,-4) gives 7.
            return Math.Abs(y - p.y) + Math.Abs(x - p.x);
        }

        //   Equality

        public bool isEqual(APIPoint2d p, double epsSqrd)
        {
            // epsSqrd is a squared tolerance, compared with distSqrd.
            return distSqrd(p) <= epsSqrd ? true : false;
        }

        public bool isEqualRect(APIPoint2d p, double epsRect)
        {
            return distRect(p) <= epsRect ? true : false;
        }

        //   Other methods
        public APIPoint2d set(double xx, double yy)
        {
            x = xx;
            y = yy;
            return this;
        }

        public APIPoint2d zero()
        {
            y = 0.0;
            x = 0.0;
            return this;
        }

        /// <summary>
        /// Component-wise scale in place; returns this for chaining.
        /// </summary>
        public APIPoint2d scale(APIVector2d v)
        {
            x = v.x * x;
            y = v.y * y;
            return this;
            
        }

        public void getScaled(ref APIPoint2d a, APIVector2d v)
        {
            a = new APIPoint2d(v.x * x, v.y * y);
        }

        //   Assignment

        public void op_AdditionAssignment(APIVector2d v)
        {
            x = x + v.x;
            y = y + v.y;
        }

        public void op_AdditionAssignment(APIPoint2d p)
        {
            x = x + p.x;
            y = y + p.y;
        }

        public void op_SubtractionAssignment(APIVector2d v)
        {
            x = x - v.x;
            y = y - v.y;
        }

        public void op_SubtractionAssignment(APIPoint2d p)
        {
            x = x - p.x;
            y = y - p.y;
        }

        public void op_MultiplicationAssignment(double scalar)
        {
            x = x * scalar;
            y = y * scalar;
        }

        public void op_DivisionAssignment(double scalar)
        {
            x = x / scalar;
            y = y / scalar;
        }


        /// <summary>
        /// Shared zero point. Only the reference is readonly.
        /// </summary>
        static public readonly APIPoint2d kNull = new APIPoint2d(0.0, 0.0);

        //   Validity checking

        public bool isValid()
        {
            // Both coordinates must be below 1e30 in magnitude; NaN or infinity makes the point
            // invalid.
            return (Math.Abs(x) < 1.0e+30 && Math.Abs(y) < 1.0e+30) ? true : false;
        }


        public void toVector2d(ref APIVector2d a)
        {
            a = new APIVector2d(x, y);
        }

        /// <summary>
        /// Rotates counterclockwise about the origin by aRad radians: (1,0) rotated by pi/2 becomes
        /// about (0,1).
        /// </summary>
        public void rotate(double aRad)
        {
            double sinA, cosA;

            cosA = Math.Cos(aRad);
            sinA = Math.Sin(aRad);

            // The original coordinates are kept in locals so that y is computed from the
            // pre-rotation x after x has been overwritten.
            double xx = x;
            double yy = y;

            double newY = (xx * sinA + yy * cosA);
            x = (xx * cosA - yy * sinA);
            y = newY;


        }

        //   Class Data Members

        public double x; //Cartesian coordinates for vector or/and point

        public double y;

    }

    //----------------------------------------------------------------------
    // Class: APIColor
    //
    // Purpose: three-space Color data type
    //----------------------------------------------------------------------
    unsafe public class APIColor : IDisposable
    {
        /// <summary>
        /// Native color pointer. It is released through Dispose like the other wrappers.
        /// </summary>
        unsafe private WSM.Color* wsmColor;

        void release()
        {
            WSMApiWraper.deleteColor(wsmColor);
            wsmColor = null;
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            // Frees the native color only on an explicit Dispose call.
            if (disposing)
                release();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    //----------------------------------------------------------------------
    // Class: WSMAPI 
    //----------------------------------------------------------------------
    public partial class WSMAPI
    {
        /// <summary>
        /// The parameterless constructor does no work and sets no state.
        /// </summary>
        public WSMAPI()
        {
        }
    }
}
