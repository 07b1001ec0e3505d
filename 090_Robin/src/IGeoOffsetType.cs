/*
 * Names offset positions as consecutive integers from 0 to 0x14 (20).
 */
namespace Robin
{
    /// <summary>
    /// IGF_UNDEFINED is 0, so an uninitialised IGeoOffsetType field or default value equals
    /// IGF_UNDEFINED.
    /// </summary>
    public enum IGeoOffsetType
    {
        IGF_UNDEFINED = 0,
        IGF_CENTER = 1,
        IGF_LEFT_TOP = 2,
        IGF_RIGHT_TOP = 3,
        IGF_RIGHT_BOTTOM = 4,
        IGF_LEFT_BOTTOM = 5,
        IGF_LEFT_CENTER = 6,
        IGF_RIGHT_CENTER = 7,
        IGF_TOP_CENTER = 8,
        IGF_BOTTOM_CENTER = 9,
        IGF_LEFT_AUTO = 10,
        IGF_RIGHT_AUTO = 11,
        IGF_CUSTOM_AUTO = 12,
        IGF_LEFT = 13,
        IGF_MIDDLE = 14,
        IGF_RIGHT = 15,
        IGF_TOP = 0x10,
        IGF_AVERAGE = 0x11,
        IGF_BOTTOM = 0x12,
        IGF_AUTO = 0x13,
        IGF_CUSTOM = 0x14
    }
}
