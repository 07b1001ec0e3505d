/*
 * Holds the value of pi, a small tolerance constant and the two angle factors, and converts
 * between radians and whole degrees.
 */
using System;

using REX.API;

namespace REX.Common.Math
{
    static class REXConstData
    {
        // PI
        public const double pi = 3.141592653589793;

        // MIN
        public const double Epsilon = 0.00001;

        // Conversion Deg->Rad
        public const double DegToRad = 0.017453292519943295;
        public const double RadToDeg = 57.29577951308232;

        public static int ToDeg(double a)
        {
            // Rounds to the nearest whole degree, so any fraction is lost. For example, 0.5 rad
            // gives 28.65 and returns 29.
            return (int)System.Math.Round(a * RadToDeg);
        }

        public static double ToRad(int a)
        {
            return (double)a * DegToRad;
        }
    }
}
