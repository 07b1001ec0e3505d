/*
 * Codes the kinds of model object as single-bit values.
 */
namespace Robin
{
    /// <summary>
    /// Each value is a distinct bit from 1 to 0x200000, so values can be OR-ed without overlap;
    /// because the enum has no [Flags] attribute, a combined value prints as a number.
    /// </summary>
    public enum IGeoObjectType
    {
        IGO_FOOT = 1,
        IGO_CONTFOOT = 2,
        IGO_COLUMN = 4,
        IGO_WALL = 8,
        IGO_BEAM = 0x10,
        IGO_PLATE = 0x20,
        IGO_FOOTPLATE = 0x40,
        IGO_STAIRS = 0x80,
        IGO_WINDOW = 0x100,
        IGO_DOOR = 0x200,
        IGO_RWINDOW = 0x400,
        IGO_HOLE = 0x800,
        IGO_ROOM = 0x1000,
        IGO_FIGURE = 0x2000,
        IGO_TEXT = 0x4000,
        IGO_DIMLINE = 0x8000,
        IGO_CONCENTRATED_LOAD = 0x10000,
        IGO_LINEAR_LOAD = 0x20000,
        IGO_PLANAR_LOAD = 0x40000,
        IGO_RELATIONSHIP = 0x80000,
        IGO_REBAR = 0x100000,
        IGO_RNFNET = 0x200000
    }
}
