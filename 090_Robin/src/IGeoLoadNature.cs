/*
 * Lists the load natures used by IGeoLinearLoad and IGeoLoadSubnature; values start at 1, leaving
 * 0 unnamed.
 */
#pragma warning disable 1591

namespace Robin
{
    public enum IGeoLoadNature
    {

        IGN_DEAD = 1,

        IGN_LIVE = 2,

        IGN_SNOW = 3,

        IGN_WIND = 4,

        IGN_ACCIDENTAL = 5,

        IGN_TEMPERATURE = 6,

        IGN_SEISMIC = 7,
    }
}

#pragma warning restore 1591
