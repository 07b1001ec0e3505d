/*
 * Two kinds of extra data: graphical data and subelement ids.
 */
namespace Autodesk.SteelConnectionsDB.Utils;

internal enum XDataType
{
    GraphicalData,
    SubelementsIds,
}
