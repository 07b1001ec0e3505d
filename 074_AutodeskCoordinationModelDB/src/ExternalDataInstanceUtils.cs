using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.CoordinationModelDB
{
    /// <summary>Lookups of the cloud model links (the external data instances of BIM360ExternalDataTypeServer) of a document.</summary>
    public static class ExternalDataInstanceUtils
    {
        private static IDictionary<ElementId, ExternalDataInstance> Links(Document doc) =>
            doc == null ? new Dictionary<ElementId, ExternalDataInstance>() : ExternalDataTypeManager.GetExternalDataInstances(doc, BIM360ExternalDataTypeServer.Id);

        /// <summary>The link held by the element; null when the element holds none.</summary>
        public static ExternalDataInstance GetExternalDataInstance(Document doc, ElementId id)
        {
            if (id == null) return null;
            return Links(doc).TryGetValue(id, out ExternalDataInstance edi) ? edi : null;
        }

        /// <summary>The link to the item (lineage) of the cloud project; its element id in instanceId. Null when the document has none.</summary>
        public static ExternalDataInstance GetExternalDataInstance(Document doc, string projectId, string itemId, ref ElementId instanceId)
        {
            foreach (KeyValuePair<ElementId, ExternalDataInstance> link in Links(doc))
            {
                if (GetProjectId(link.Value) == projectId && GetItemId(link.Value) == itemId)
                {
                    instanceId = link.Key;
                    return link.Value;
                }
            }
            return null;
        }

        public static string GetProjectId(ExternalDataInstance edi) => Property(edi, BIM360ExternalDataTypeServer.LinkProperties.ProjectId);

        public static string GetItemId(ExternalDataInstance edi) => Property(edi, BIM360ExternalDataTypeServer.LinkProperties.ItemId);

        private static string Property(ExternalDataInstance edi, BIM360ExternalDataTypeServer.LinkProperties key)
        {
            string value = null;
            edi?.GetPropertiesInformation()?.TryGetValue(key.ToString(), out value);
            return value;
        }
    }
}
