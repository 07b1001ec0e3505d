/*
 * Forwards NaN and finiteness checks for double and float to native routines and returns their int
 * results unchanged, so callers test for nonzero rather than getting a bool.
 */
namespace Gardenia.Std
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.CompilerServices;

    /// <summary>
    /// <para>Defines a set of mathematical utilities to aid in curve building.</para>
    /// </summary>
    public unsafe class VecMatOps
    {
        public static int Isnan(double v)
        {
            return Module1._isnan(v);
        }
        
        public static int Isnan(float v)
        {
            return Module1._isnan(v);
        }
        
        public static int Isfinite(double v)
        {
            return Module1._finite(v);
        }
        
        public static int Isfinite(float v)
        {
            return Module1._finite(v);
        }
    }
}
