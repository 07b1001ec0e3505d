/*
 * Small value types for integer and floating-point triples, 2D coordinates and RGBA colours, plus
 * a relative floating-point comparison. Being structs, they are copied on assignment and when
 * passed by value.
 */
using System;
using System.Runtime.CompilerServices;

namespace ExtractorToolkitInterop
{
    public struct Int3
    {
        public int v1;
        public int v2;
        public int v3;
        public Int3(int _v1, int _v2, int _v3)
        {
            v1 = _v1;
            v2 = _v2;
            v3 = _v3;
        }
    }
    public struct Float3
    {
        public float x;
        public float y;
        public float z;
        public Float3(float _x, float _y, float _z)
        {
            x = _x;
            y = _y;
            z = _z;
        }

        public void Set(float _x, float _y, float _z)
        {
            x = _x;
            y = _y;
            z = _z;
        }

        /// <summary>
        /// Index 0 is x, 1 is y and 2 is z; any other index throws IndexOutOfRangeException.
        /// </summary>
        public float Get(int index)
        {
            switch (index)
            {
                case 0:
                    return x;
                case 1:
                    return y;
                case 2:
                    return z;
                default:
                    throw new IndexOutOfRangeException();
            }
        }
    }
    public struct Double3
    {
        public double x;
        public double y;
        public double z;
        public Double3(double _x, double _y, double _z)
        {
            x = _x;
            y = _y;
            z = _z;
        }
    }

    public struct UV
    {
        public double u;
        public double v;
        public UV(double _u, double _v)
        {
            u = _u;
            v = _v;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;
        public Color(float _r, float _g, float _b, float _a)
        {
            r = _r;
            g = _g;
            b = _b;
            a = _a;
        }
    }

    public class MathUtil
    {
        /// <summary>
        /// Relative comparison: the allowed difference is 1e-8 times the sum of the magnitudes.
        /// Example: 1.0 and 1.000000001 give a tolerance of about 2, so differences up to 2e-8 pass
        /// and this returns true. 1.0 and 1.0001 differ by 1e-4 and return false.
        /// </summary>
        public static bool isAlmostEqual(double d1, double d2)
        {
            double tolerance = Math.Abs(d1) + Math.Abs(d2);
            // When both values are tiny, with magnitudes summing below 1e-8, they count as equal
            // whatever their signs. For example, 1e-9 and -1e-9 are equal, where the relative
            // threshold alone would reject them.
            if (tolerance < 1e-8)
            {
                return true;
            }
            else
            {
                return Math.Abs(d1 - d2) <= tolerance * 1e-8;
            }
        }
    }

}
