/*
 * Exposes Min and Max for double and float by forwarding each pair to the native MinSSE or MaxSSE
 * overload of the same type, with no comparison done in managed code.
 */
namespace Gardenia.Alx
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.CompilerServices;

    public unsafe class VecMatOps_SSE
    {
        public static double Min(double a, double b)
        {
            return Module1.MinSSE(a, b);
        }
        
        public static float Min(float a, float b)
        {
            return Module1.MinSSE(a, b);
        }
        
        public static double Max(double a, double b)
        {
            return Module1.MaxSSE(a, b);
        }
        
        public static float Max(float a, float b)
        {
            return Module1.MaxSSE(a, b);
        }
    }
}
