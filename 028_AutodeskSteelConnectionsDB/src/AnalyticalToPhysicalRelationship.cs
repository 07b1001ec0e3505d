/*
 * Finds the element paired with the given element id through the document's analytical-to-physical
 * association manager. It returns null when the document is null, the id is invalid, the manager
 * is unavailable or no paired id is recorded.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.SteelConnectionsDB
{
    public static class AnalyticalToPhysicalRelationship
    {
        public static Autodesk.Revit.DB.Element GetCounterpart(Document doc, ElementId physicalElemId)
        {
            if (doc == null || physicalElemId == ElementId.InvalidElementId)
            {
                return null;
            }

            AnalyticalToPhysicalAssociationManager mgr = Autodesk.Revit.DB.Structure.AnalyticalToPhysicalAssociationManager.GetAnalyticalToPhysicalAssociationManager(doc);
            if (mgr == null)
            {
                return null;
            }

            Autodesk.Revit.DB.ElementId counterpartid = mgr.GetAssociatedElementId(physicalElemId);
            // A valid id is still resolved through the document, so the result can be null if no
            // element exists for that id.
            if(counterpartid != Autodesk.Revit.DB.ElementId.InvalidElementId)
            {
                return doc.GetElement(counterpartid);
            }
            return null;

        }
    }
}
