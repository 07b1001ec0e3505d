/*
 * Extension methods that turn a Revit element or element id into its external steel object id
 * through the SteelModelManager singleton; a null element yields null without asking the manager.
 */
using Autodesk.Revit.DB;

namespace Autodesk.SteelConnectionsDB
{
    internal static class ElementExtension
    {
        public static ExtObjectId GetExtObjectId(this Element elem, Document doc)
        {
            ExtObjectId eoId = null;
            if (elem != null)
            {
                eoId = SteelModelManager.Instance.GetExtObjectId(doc, elem.Id);
            }
            return eoId;
        }

        public static ExtObjectId GetExtObjectId(this ElementId id, Document doc)
        {
            return SteelModelManager.Instance.GetExtObjectId(doc, id);
        }
    }
}
