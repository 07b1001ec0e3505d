/*
 * Names three stored row fields: PnPID, an ignore flag, and element IDs.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace RevitModelingHost
{
    public enum StoredRowInfo
    {
        PnPID,
        IsIgnored,
        ElmentIds
    }
}
