/*
 * Selects a parameter group: connection, code check or settings.
 */
namespace Autodesk.SteelConnectionsDB;

internal enum SteelConnectionParametersType
{
    Connection,
    CodeCheck,
    Settings,
}
