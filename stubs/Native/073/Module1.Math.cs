// Stand-in for the native minimum and maximum helpers of the wrapper's vector operations (part 073).
internal partial class Module1
{
    internal static double MinSSE(double a, double b) => System.Math.Min(a, b);
    internal static float MinSSE(float a, float b) => System.Math.Min(a, b);
    internal static double MaxSSE(double a, double b) => System.Math.Max(a, b);
    internal static float MaxSSE(float a, float b) => System.Math.Max(a, b);
}
