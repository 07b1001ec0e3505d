/*
 * Provides scalar helpers for thresholds and tolerance comparisons. Step and LinearStep map a
 * value against edges, and the Fuzzy methods compare values within eps. Some of these compute in
 * managed code, while others forward to Module1 routines.
 */
namespace Gardenia.Math
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.CompilerServices;

    /// <summary>
    /// <para>Defines a set of mathematical utilities to aid in curve building.</para>
    /// </summary>
    public unsafe class VecMatOps
    {
        public static float Infinity()
        {
            return Single.PositiveInfinity;
        }
        
        public static float NaN()
        {
            // Reinterprets the integer's bits as a float, rather than converting the number to a
            // float.
            int bits = 2143289344;
            return *(float*)&bits;
        }
        
        public static float Step(float edge, float x)
        {
            float returnOrThrow;
            // An x equal to edge gives 1. A NaN x also gives 1, because the comparison is false.
            if (x < edge)
            {
                returnOrThrow = 0f;
            }
            else
            {
                returnOrThrow = 1f;
            }
            
            return returnOrThrow;
        }
        
        public static double Step(double edge, double x)
        {
            double returnOrThrow;
            if (x < edge)
            {
                returnOrThrow = 0d;
            }
            else
            {
                returnOrThrow = 1d;
            }
            
            return returnOrThrow;
        }
        
        public static float LinearStep(float edge0, float edge1, float x)
        {
            return Module1.SmoothStepFloat(edge0, edge1, x);
        }
        
        public static double LinearStep(double edge0, double edge1, double x)
        {
            double returnOrThrow;
            // Equal edges would divide by zero, so the midpoint 0.5 is returned instead.
            if (edge0 == edge1)
            {
                returnOrThrow = 0.5d;
            }
            else
            {
                // Clamped to the range 0 to 1. Example: with edge0 2 and edge1 6, x 3 gives 1/4 =
                // 0.25, and x 8 gives 1.5, which is clamped to 1.
                returnOrThrow = Module1.MinSSE(Module1.MaxSSE((x - edge0) / (edge1 - edge0), 0d), 1d);
            }
            
            return returnOrThrow;
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool FuzzyZero(double x, double eps)
        {
            int returnOrThrow;
            // Comparing squares makes the signs of x and eps irrelevant. For example, x -0.001 and
            // eps 0.01 gives 1e-6 <= 1e-4, which is true.
            if (x * x <= eps * eps)
            {
                returnOrThrow = 1;
            }
            else
            {
                returnOrThrow = 0;
            }
            
            return (byte)returnOrThrow != 0;
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool FuzzyZero(float x, float eps)
        {
            return Module1.IsNearZero(x, eps);
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool FuzzyLT(double d1, double d2, double eps)
        {
            int returnOrThrow;
            // Strict by eps. For example, d1 0.95, d2 1 and eps 0.1 gives 0.95 < 0.9, which is
            // false.
            if (d1 < d2 - eps)
            {
                returnOrThrow = 1;
            }
            else
            {
                returnOrThrow = 0;
            }
            
            return (byte)returnOrThrow != 0;
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool FuzzyGT(double d1, double d2, double eps)
        {
            int returnOrThrow;
            // d1 must exceed d2 by more than eps. For example, d1 1.05, d2 1 and eps 0.1 gives
            // false.
            if (d1 > d2 + eps)
            {
                returnOrThrow = 1;
            }
            else
            {
                returnOrThrow = 0;
            }
            
            return (byte)returnOrThrow != 0;
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool FuzzyGE(double d1, double d2, double eps)
        {
            return Module1.IsGreaterOrEqualWithTolerance(d1, d2, eps);
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool FuzzyLE(double d1, double d2, double eps)
        {
            return Module1.IsLessOrEqualWithTolerance(d1, d2, eps);
        }
    }
}
