/*
 * Request codes with fixed, non-contiguous values: 1, 4, 6 and 7.
 */
namespace Autodesk.SteelConnectionsDB;

public enum RequestId
{
    None = 1,
    UpdateCodeCheckParameters = 4,
    UpdateParameters = 6,
    PostInvalidParamWarning = 7
}
