/*
 * Nine reference points on a section's 3×3 grid, plus its contour center.
 */
namespace Autodesk.SteelConnectionsDB;

internal enum GeomRefAxis
{
    eTopLeft,
    eTop,
    eTopRight,
    eMidLeft,
    eCenter,
    eMidRight,
    eBottomLeft,
    eBottom,
    eBottomRight,
    eContourCenter,
}
