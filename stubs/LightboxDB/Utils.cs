// Stands in for the lightbox DB add-in's element helpers (Autodesk.LightboxDB.Utils, RevitAssociationsHelper):
// the lightbox ids of local elements (the element id as text) and of objects in cloud model links (the
// link's reference row and the object's original external id), and the association rules between
// analytical and physical elements of the document (an association made here has the physical element on
// the local side and the analytical one on the external side, under the local project's reference).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.CoordinationModelDB;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using LightboxCore;
using LightboxCore.Model;
using LightboxCoreImpl.UnitOfWork;
using Reference = Autodesk.Revit.DB.Reference;

namespace Autodesk.LightboxDB
{
    public static class Utils
    {
        public static string GetIdFor_LocalElement(Element element) => element?.Id.ToString();

        public static string GetIdFor_LocalElement(ElementId id) => id?.ToString();

        /// <summary>True when the reference points into an object of external data (a link), not at a document element.</summary>
        internal static bool IsExternal(Document doc, Reference reference) =>
            (reference.ConvertToStableRepresentation(doc) ?? "").Contains(":");

        /// <summary>The local id of the referenced document element; null for a reference into a link.</summary>
        public static string GetIdFor_Reference_ToLocalElement(Document doc, Reference reference)
        {
            if (doc == null || reference == null || IsExternal(doc, reference)) return null;
            return doc.GetElement(reference.ElementId) == null ? null : reference.ElementId.ToString();
        }

        /// <summary>
        /// For a reference into a cloud model link: the link's reference row in the document's lightbox
        /// project (-1 while there is none), the object's original external id and the link's version.
        /// </summary>
        public static void GetDataFor_Reference_ToExternalElement(Document doc, Reference reference, ref int referenceId, ref string externalId, ref int version)
        {
            if (doc == null || reference == null || !IsExternal(doc, reference)) return;
            ExternalDataInstance edi = ExternalDataInstanceUtils.GetExternalDataInstance(doc, reference.ElementId);
            if (edi == null) return;
            referenceId = FindLinkReferenceId(doc, edi);
            externalId = ExternalDataTypeManager.GetOriginalExternalId(doc, reference);
            string ver = null;
            edi.GetPropertiesInformation()?.TryGetValue(BIM360ExternalDataTypeServer.LinkProperties.Version.ToString(), out ver);
            int.TryParse(ver, out version);
        }

        internal static int FindLinkReferenceId(Document doc, ExternalDataInstance edi)
        {
            var refs = Engine.GetReferencesRepository(RevitRepoStorageHelper.GetOrCreateLightboxProjectId(doc));
            return refs == null ? -1 : refs.FindReferenceId(ExternalDataInstanceUtils.GetProjectId(edi), ExternalDataInstanceUtils.GetItemId(edi));
        }

        /// <summary>The references that have any association, in kept; true when there is one.</summary>
        public static bool KeepRvtReferencesWithAssociations(Document doc, IList<Reference> references, ref IList<Reference> kept)
        {
            kept = new List<Reference>();
            string proj = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(doc);
            int localRef = ReferencesRepoHelper.GetLocalProjectReferenceId(proj);
            foreach (Reference r in references ?? new List<Reference>())
            {
                string id = GetIdFor_Reference_ToLocalElement(doc, r);
                int refId = localRef;
                if (id == null)
                {
                    int version = 0;
                    GetDataFor_Reference_ToExternalElement(doc, r, ref refId, ref id, ref version);
                }
                if (id != null && AssociationsRepoHelper.HasAnyAssociation(proj, id, refId)) kept.Add(r);
            }
            return kept.Count > 0;
        }

        public static Material GetMaterialByName(Document doc, string name) =>
            new FilteredElementCollector(doc).OfClass(typeof(Material)).Cast<Material>().FirstOrDefault(m => m.Name == name);

        /// <summary>The element of a linked model as a reference in the host document; the stand-in host links no models.</summary>
        public static Reference GetReferenceInHostDocForElementInRevitLinkedInstance(Document doc, string linkedProjectId, ElementId linkedElementId) => null;
    }

    public static class RevitAssociationsHelper
    {
        /// <summary>Associates a physical element (local side) with an analytical one (external side, local reference).</summary>
        public static bool AddLocalAssociation(Document doc, string analyticalId, string physicalId)
        {
            if (string.IsNullOrEmpty(analyticalId) || string.IsNullOrEmpty(physicalId)) return false;
            string proj = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(doc);
            using (var unit = new UnitOfWork(proj, RevitRepoStorageHelper.Instance))
            {
                LightboxCore.Model.Reference localRef = ReferencesRepoHelper.AddReferenceForLocalProject(proj);
                if (localRef == null) return false;
                var association = new Association(physicalId, localRef.Id, analyticalId, -1, 0);
                if (!CanAddPhysicalAnalyticalAssociation(doc, association)) return false;
                if (AssociationsRepoHelper.AddAssociation(proj, association) == null) return false;
                unit.Commit();
                return true;
            }
        }

        /// <summary>
        /// True when the association joins physical elements (every element of one side) with analytical
        /// elements (every element of the other side) of the document.
        /// </summary>
        public static bool CanAddPhysicalAnalyticalAssociation(Document doc, Association association)
        {
            if (doc == null || association == null) return false;
            string proj = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(doc);
            AssociationsRepoHelper.GetLocalAndExternalElementIdsFromAssociation(proj, association, out HashSet<string> localIds, out HashSet<string> externalIds);
            if (localIds.Count == 0 || externalIds.Count == 0) return false;
            bool All(HashSet<string> ids, Func<Document, ElementId, bool> test) => ids.All(id => long.TryParse(id, out long v) && test(doc, new ElementId(v)));
            return (All(localIds, AnalyticalToPhysicalAssociationManager.IsPhysicalElement) && All(externalIds, AnalyticalToPhysicalAssociationManager.IsAnalyticalElement))
                || (All(localIds, AnalyticalToPhysicalAssociationManager.IsAnalyticalElement) && All(externalIds, AnalyticalToPhysicalAssociationManager.IsPhysicalElement));
        }

        /// <summary>
        /// The other side of every association of the referenced element: elements of the document as
        /// references, objects of cloud model links by the link's element id.
        /// </summary>
        public static void GetValidCounterpartsForElement(Document doc, Reference reference, ref IList<Reference> counterparts, ref Dictionary<ElementId, HashSet<string>> linkObjects)
        {
            counterparts = counterparts ?? new List<Reference>();
            linkObjects = linkObjects ?? new Dictionary<ElementId, HashSet<string>>();
            string id = Utils.GetIdFor_Reference_ToLocalElement(doc, reference);
            if (id == null) return;
            string proj = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(doc);
            int localRef = ReferencesRepoHelper.GetLocalProjectReferenceId(proj);
            foreach (Association a in AssociationsRepoHelper.GetAssociations(proj, id, localRef).Distinct())
            {
                AssociationsRepoHelper.GetLocalAndExternalElementIdsFromAssociation(proj, a, out HashSet<string> localIds, out HashSet<string> externalIds);
                bool isLocalSide = localIds.Contains(id);
                IEnumerable<string> others = isLocalSide ? externalIds : localIds;
                if (!isLocalSide || a.ReferenceId == localRef)
                {
                    foreach (string other in others)
                    {
                        Element e = long.TryParse(other, out long v) ? doc.GetElement(new ElementId(v)) : null;
                        if (e != null && !counterparts.Any(c => c.ElementId == e.Id)) counterparts.Add(new Reference(e));
                    }
                }
                else
                {
                    LightboxCore.Model.Reference linkRef = ReferencesRepoHelper.FindReference(proj, a.ReferenceId);
                    ElementId linkId = null;
                    if (linkRef != null && ExternalDataInstanceUtils.GetExternalDataInstance(doc, linkRef.ProjectId, linkRef.LineageId, ref linkId) != null)
                    {
                        if (!linkObjects.TryGetValue(linkId, out HashSet<string> ids)) linkObjects[linkId] = ids = new HashSet<string>();
                        ids.UnionWith(externalIds);
                    }
                }
            }
        }

        /// <summary>Removes every association of the referenced elements; true when one was removed.</summary>
        public static bool RemoveAssociationsFromLightboxRepos(Document doc, IList<Reference> references) => Remove(doc, references, false);

        /// <summary>Removes the analytical-physical (local reference) associations of the referenced elements.</summary>
        public static bool RemoveAnalyticalPhysicalAssociationsFromLightboxRepos(Document doc, IList<Reference> references) => Remove(doc, references, true);

        private static bool Remove(Document doc, IList<Reference> references, bool localOnly)
        {
            string proj = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(doc);
            int localRef = ReferencesRepoHelper.GetLocalProjectReferenceId(proj);
            var repo = Engine.GetAssociationsRepository(proj);
            if (repo == null) return false;
            using (var unit = new UnitOfWork(proj, RevitRepoStorageHelper.Instance))
            {
                var doomed = new List<Association>();
                foreach (Reference r in references ?? new List<Reference>())
                {
                    string id = Utils.GetIdFor_Reference_ToLocalElement(doc, r);
                    int refId = localRef;
                    if (id == null)
                    {
                        int version = 0;
                        Utils.GetDataFor_Reference_ToExternalElement(doc, r, ref refId, ref id, ref version);
                    }
                    if (id == null) continue;
                    doomed.AddRange(AssociationsRepoHelper.GetAssociations(proj, id, refId).Where(a => !localOnly || a.ReferenceId == localRef));
                }
                doomed = doomed.Distinct().ToList();
                if (doomed.Count == 0) return false;
                repo.RemoveRange(doomed);
                unit.Commit();
                return true;
            }
        }
    }
}
