/*
 * Force and moment components at beam ends; each end value is its start counterpart plus 10, e.g.
 * FxEnd is 11 and FxStart is 1.
 */
namespace Autodesk.SteelConnectionsDB;

public enum ForceId
{
    FxStart = 1,
    FyStart = 2,
    FzStart = 3,
    MxStart = 4,
    MyStart = 5,
    MzStart = 6,
    FxEnd = 11,
    FyEnd = 12,
    FzEnd = 13,
    MxEnd = 14,
    MyEnd = 15,
    MzEnd = 16
}
