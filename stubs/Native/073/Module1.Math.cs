// Stand-in for the native minimum and maximum helpers of the wrapper's vector operations (part 073).
internal partial class Module1
{
    internal static double crh(double a, double b) => System.Math.Min(a, b);
    internal static float crh(float a, float b) => System.Math.Min(a, b);
    internal static double cri(double a, double b) => System.Math.Max(a, b);
    internal static float cri(float a, float b) => System.Math.Max(a, b);
}
