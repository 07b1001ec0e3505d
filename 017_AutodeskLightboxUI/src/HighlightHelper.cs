using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

using Autodesk.CoordinationModelDB;

using Autodesk.LightboxDB;
using LightboxClientManager = Autodesk.Revit.DB.LightboxClientManager;

namespace Autodesk.LightboxUI
{
#if INTERNAL_CMDS
    internal static class HighlightHelper
    {
        internal class ExternalDataInstanceObjectsHighlightData
        {
            public ElementId InstanceId;
            public ExternalDataInstance EDI;
            public HashSet<int> ExternalObjects;
            public Color ObjectsColor;
        }

        public static void TemporaryHighlightObjects(Document doc, HashSet<ExternalDataInstanceObjectsHighlightData> ediohds, HashSet<ElementId> localObjects)
        {
            HashSet<ElementId> allTemporaryHighlightedObjects = localObjects != null ? localObjects : new HashSet<ElementId>();

            // temporary highlight external objects
            if (ediohds != null && ediohds.Any())
            {
                BIM360ExternalDataTypeServer bim360EDAvailibilityServer = BIM360ExternalDataTypeServer.GetBIM360ExternalDataTypeServer();
                if (bim360EDAvailibilityServer != null)
                {
                    //add temporary element graphics overrides
                    foreach (ExternalDataInstanceObjectsHighlightData ediohd in ediohds)
                    {
                        if (ediohd.ExternalObjects != null && ediohd.ExternalObjects.Count > 0 && ediohd.EDI != null)
                        {
                            if (bim360EDAvailibilityServer.OverrideGraphicsColor(doc, null, ediohd.EDI, ediohd.InstanceId, ediohd.ExternalObjects.ToList(), ediohd.ObjectsColor))
                            {
                                allTemporaryHighlightedObjects.Add(ediohd.InstanceId);
                            }
                        }
                    }
                }
            }

            if (allTemporaryHighlightedObjects.Any())
            {
                LightboxClientManager.GetInstance().AddTemporaryGraphicsOverrides(doc, allTemporaryHighlightedObjects);
            }

            if (allTemporaryHighlightedObjects != null && allTemporaryHighlightedObjects.Any())
            {
                LightboxClientManager.GetInstance().RequestGraphicalUpdateForElements(doc, allTemporaryHighlightedObjects);
            }
        }

        public static void ResetTemporaryHighlightedObjects(Document doc, ElementId instanceId, ExternalDataInstance edi, HashSet<int> externalObjects = null, HashSet<ElementId> localObjects = null)
        {
            // remove any graphics overrides for the external objects, if any
            {
                BIM360ExternalDataTypeServer bim360EDAvailibilityServer = BIM360ExternalDataTypeServer.GetBIM360ExternalDataTypeServer();
                if (bim360EDAvailibilityServer != null)
                {
                    bim360EDAvailibilityServer.ResetGraphicsColorOverride(doc, null, edi, instanceId, externalObjects?.ToList());
                }
            }

            HashSet<ElementId> allReseredTemporaryHighlightedObjects = null;

            // remove any temporary graphics overrides for the revit objects, if any
            if (localObjects != null)
            {
                allReseredTemporaryHighlightedObjects = localObjects;
            }
            else
            {
                ISet<ElementId> allTempGraphicsOverridesIds = LightboxClientManager.GetInstance().GetTemporaryGraphicsOverrides(doc);
                if (allTempGraphicsOverridesIds != null && allTempGraphicsOverridesIds.Count > 0)
                {
                    allReseredTemporaryHighlightedObjects = new HashSet<ElementId>(allTempGraphicsOverridesIds);
                }
            }

            if (allReseredTemporaryHighlightedObjects == null)
            {
                allReseredTemporaryHighlightedObjects = new HashSet<ElementId>();
            }

            allReseredTemporaryHighlightedObjects.Add(instanceId);

            if (allReseredTemporaryHighlightedObjects != null && allReseredTemporaryHighlightedObjects.Any())
            {
                LightboxClientManager.GetInstance().RemoveTemporaryGraphicsOverrides(doc, allReseredTemporaryHighlightedObjects);
            }

            if (allReseredTemporaryHighlightedObjects != null && allReseredTemporaryHighlightedObjects.Any())
            {
                LightboxClientManager.GetInstance().RequestGraphicalUpdateForElements(doc, allReseredTemporaryHighlightedObjects);
            }
        }

        public static HashSet<int> GetRevitKeysForExternalLightboxIds(Document doc, ExternalDataInstance edi, HashSet<string> lightboxIds)
        {
            HashSet<int> extnalObjects = new HashSet<int>();

            if (lightboxIds != null)
            {
                BIM360ExternalDataTypeServer bim360EDAvailibilityServer = BIM360ExternalDataTypeServer.GetBIM360ExternalDataTypeServer();
                if (bim360EDAvailibilityServer != null)
                {
                    foreach (string strLightboxId in lightboxIds)
                    {
                        int objKey = bim360EDAvailibilityServer.GetObjectKey(edi, strLightboxId);
                        if (objKey > -1)
                        {
                            extnalObjects.Add(objKey);
                        }
                    }
                }
            }
            return extnalObjects;
        }

        public static void ResetAllHighlightForElementsInDocument(Document doc)
        {
            if(doc != null)
            {
                //reset custom data hightlightings
                if(LightboxClientManager.GetInstance().HasAnyTemporaryGraphicsOverrides(doc))
                {
                    IDictionary<ElementId, ExternalDataInstance> instances = ExternalDataTypeManager.GetExternalDataInstances(doc, BIM360ExternalDataTypeServer.Id);
                    if (instances != null && instances.Any())
                    {
                        foreach (KeyValuePair<ElementId, ExternalDataInstance> instKVP in instances)
                        {
                            HighlightHelper.ResetTemporaryHighlightedObjects(doc, instKVP.Key, instKVP.Value, null, null);
                        }
                    }
                }

                //reset Revit local objects hightlightings
                if(TemporaryElementGraphicsOverrides.HasAnyTemporaryGraphicsOverridesWithSelectionColor(doc))
                {
                    TemporaryElementGraphicsOverrides.RemoveTempGraphicsOverridesWithSelectionColor(doc);
                    LightboxClientManager.GetInstance().HighlightReferences(doc, new List<Reference>());
                }
            }
        }

        public static void HighlightLocalElementWithSelectionColor(Document doc, List<Reference> localObjectsRefs)
        {
            if (doc != null && localObjectsRefs != null && localObjectsRefs.Any())
            {
                var allLocalIds = new HashSet<ElementId>();
                localObjectsRefs.ForEach(elemRef => allLocalIds.Add(elemRef.ElementId));
                TemporaryElementGraphicsOverrides.AddTempGraphicsOverridesWithSelectionColor(doc, allLocalIds);
                LightboxClientManager.GetInstance().HighlightReferences(doc, localObjectsRefs);
            }
        }
    }
#endif // INTERNAL_CMDS
}
