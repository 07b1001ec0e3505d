/*
 * Reference-count contract with add, release and read operations.
 */
namespace Autodesk.SteelConnectionsDB;

internal interface ITrackingInfo
{
    int GetRefCount();
    void AddRef();
    void Release();
}
