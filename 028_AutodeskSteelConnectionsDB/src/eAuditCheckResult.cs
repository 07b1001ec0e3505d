/*
 * Audit outcome: no fabrication found, check passed, or check failed.
 */
namespace Autodesk.SteelConnectionsDB;

internal enum eAuditCheckResult
{
    eNoFabricationFound,
    eOk,
    eNotOk
}
