/*
 * Lists the spatial grid pattern kinds as enum values.
 */
namespace RouteAnalysisDB.Grid
{
    public enum SpatialGridPatternType
    {
        Hexagon,
        Square,
        /// <summary>
        /// Alias with Hexagon's value 0, so the two compare equal and cannot be told apart at
        /// runtime.
        /// </summary>
        RoomBased = Hexagon
    }
}
