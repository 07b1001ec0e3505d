/*
 * Lists seven positioning modes a Navisworks link status can report.
 */
namespace Autodesk.CoordinationModelDB
{
    public enum NavisworksLinkPositionType { OriginToOrigin, Shared, Auto, AutoFromFile, OriginToOriginPositioning, SharedCoordinates, SharedPositioning }
}
