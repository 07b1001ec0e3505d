/*
 * Named numeric limits and defaults, kept as constants so they are fixed at compile time.
 */
namespace RouteAnalysisDB.Defaults
{
    public static class MultiplePathsConstants
    {
        public const double BodyRadius = 0.82;
        public const int MaxPaths = 40;
        public const double EndGapDefault = 6.0;
    }
}
