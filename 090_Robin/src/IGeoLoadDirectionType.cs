/*
 * Lists the load direction types used by IGeoLinearLoad.DirectionType; numbering starts at 1, so 0
 * names no member.
 */
#pragma warning disable 1591

namespace Robin
{
    public enum IGeoLoadDirectionType
    {

        IGD_LOAD_DIRECTION_VERTICAL = 1,

        IGD_LOAD_DIRECTION_HORIZONTAL = 2,

        IGD_LOAD_DIRECTION_ORTHOGONAL = 3,

        IGD_LOAD_DIRECTION_PROJECTED = 4,

        IGD_LOAD_DIRECTION_FREE = 5,
    }
}

#pragma warning restore 1591
