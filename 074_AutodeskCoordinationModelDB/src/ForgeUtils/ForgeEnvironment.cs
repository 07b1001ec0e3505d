/*
 * Lists four named environments: Production, Staging, QA and Development.
 */
namespace Autodesk.CoordinationModelDB.ForgeUtils
{
    public enum ForgeEnvironment { Production, Staging, QA, Development }
}
