/*
 * Tells whether a saved link path is absolute or relative.
 */
namespace Autodesk.CoordinationModelDB
{
    public enum NavisworksLinkPathType { Absolute, Relative }
}
