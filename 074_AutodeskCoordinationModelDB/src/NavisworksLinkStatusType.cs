/*
 * Lists eight load or lookup states a Navisworks link can have.
 */
namespace Autodesk.CoordinationModelDB
{
    public enum NavisworksLinkStatusType { NotFound, Found, Unloaded, Loaded, ErrorOpening, NotLoaded, Success, UpToDate }
}
