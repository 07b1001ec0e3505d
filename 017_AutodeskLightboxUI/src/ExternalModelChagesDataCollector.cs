/*
 * Sums up how one external data instance linked into a Revit model has changed compared with the
 * Lightbox associations. The constructor stores the document, link instance id, data instance and
 * change status and then calls CollectData once. CollectData fills sets of external ids that are
 * associated, modified or deleted, plus the modified and deleted ids that have an association.
 * GetJSModelChangesData only reads those sets and the instance's properties to build a
 * JSON-serializable summary. If the data instance or change status is null, or no Lightbox
 * reference exists for the instance, every set stays empty.
 */
using Autodesk.CoordinationModelDB;
using Autodesk.LightboxDB;
using Autodesk.Revit.DB;
using LightboxCore;
using LightboxCore.Model;
using LightboxCore.Repository;
using System.Collections.Generic;
using System.Linq;
using static Autodesk.CoordinationModelDB.BIM360ExternalDataTypeServer;

namespace Autodesk.LightboxUI
{
    /// <summary>
    /// Each property is serialized under the lower-case JSON name given in its attribute; the
    /// counts are plain integers.
    /// </summary>
    public class JSExternalModelChangesData
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "cloudmodelname")]
        public string CloudModelName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "cloudmodelviewname")]
        public string CloudModelViewName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "associatedelementsnumber")]
        public int AssociatedElementsNo { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "modifiedelementsnumber")]
        public int ModifiedElementsNo { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "deletedelementsnumber")]
        public int DeletedElementsNo { get; set; }
    }

    public class ExternalModelChangesDataCollector
    {
        public ElementId ExternalLinkInstanceRvtElementId { get { return _linkInstanceElementId; } }
        public ChangesStatus Changes { get { return _changes; } }

        public ExternalDataInstance ExternalDataInstance { get { return _edi; } }

        public Document RevitDocument { get { return _rvtDocument; } }
        /// <summary>
        /// The sets hold external ids as strings; HashSet drops duplicates, so an id listed twice
        /// is counted once.
        /// </summary>
        public HashSet<string> AssociatedObjects { get; private set; } = new HashSet<string>();
        public HashSet<string> ModifiedObjects { get; private set; } = new HashSet<string>();
        public HashSet<string> DeletedObjects { get; private set; } = new HashSet<string>();
        public HashSet<string> ModifiedAssociatedObjects { get; private set; } = new HashSet<string>();
        public HashSet<string> DeletedAssociatedObjects { get; private set; } = new HashSet<string>();
        private Document _rvtDocument = null;
        private ElementId _linkInstanceElementId = null;
        private ExternalDataInstance _edi = null;
        private ChangesStatus _changes = null;

        public ExternalModelChangesDataCollector(Document doc, ElementId rvtElementId, ExternalDataInstance edi, ChangesStatus changes)
        {
            _rvtDocument = doc;
            _linkInstanceElementId = rvtElementId;
            _edi = edi;
            _changes = changes;
            // Collection runs only here, so the sets reflect the inputs given to the constructor
            // and are not refreshed later.
            CollectData();
        }

        public JSExternalModelChangesData GetJSModelChangesData()
        {
            JSExternalModelChangesData externalModelData = new JSExternalModelChangesData();
            // With no data instance the result keeps null names and zero counts.
            if (null != _edi)
            {
                System.Collections.Generic.IDictionary<string, string> edProps = _edi.GetPropertiesInformation();
                string modelName;
                string viewName;

                // TryGetValue leaves the name null when a property is missing, and that null is
                // passed into the JSON object.
                edProps.TryGetValue(LinkProperties.ModelName.ToString(), out modelName);
                edProps.TryGetValue(LinkProperties.ViewName.ToString(), out viewName);

                externalModelData.CloudModelName = modelName;
                externalModelData.CloudModelViewName = viewName;

                externalModelData.AssociatedElementsNo = AssociatedObjects.Count;
                // The modified and deleted counts include only associated elements; for example,
                // 10 modified elements of which 3 are associated give ModifiedElementsNo 3.
                externalModelData.ModifiedElementsNo = ModifiedAssociatedObjects.Count;
                externalModelData.DeletedElementsNo = DeletedAssociatedObjects.Count;
            }

            return externalModelData;
        }

        private void CollectData()
        {
            if (null != _edi && null != _changes)
            {
                string lbProjeId = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(RevitDocument);
                string extProjId = ExternalDataInstanceUtils.GetProjectId(_edi);
                string extElemId = ExternalDataInstanceUtils.GetItemId(_edi);

                IReferencesRepository rRepo = Engine.GetReferencesRepository(lbProjeId);
                if (null != rRepo)
                {
                    // -1 means no Lightbox reference exists for this project and item pair, so
                    // nothing is collected.
                    int extRefId = rRepo.FindReferenceId(extProjId, extElemId);
                    if (extRefId > -1)
                    {
                        IAssociationsRepository aRepo = Engine.GetAssociationsRepository(lbProjeId);
                        if (null != aRepo)
                        {
                            // The full associated set comes from the change status's ReferenceId,
                            // while the per-element checks below use extRefId.
                            IEnumerable<Association> associations = aRepo.FindByExternalReferenceId(_changes.ReferenceId);
                            if (null != associations)
                            {
                                foreach (Association assoc in associations)
                                {
                                    AssociatedObjects.Add(assoc.ExternalId);
                                }
                            }

                            // analyze modified elements
                            if (null != _changes.ModifiedElements && _changes.ModifiedElements.Any())
                            {
                                // Modified elements are read from the dictionary values through
                                // ChangeInfo.ExternalId, while deleted elements are read from the
                                // dictionary keys.
                                foreach (ChangeInfo changeInfo in _changes.ModifiedElements.Values)
                                {
                                    ModifiedObjects.Add(changeInfo.ExternalId);
                                    // An element counts as associated when at least one
                                    // association exists for it under the instance's reference id.
                                    IEnumerable<Association> associationsInner = aRepo.FindByExternalId(extRefId, changeInfo.ExternalId);
                                    if (null != associationsInner && associationsInner.Any())
                                    {
                                        ModifiedAssociatedObjects.Add(changeInfo.ExternalId);
                                    }
                                }
                            }

                            // analyze deleted elements
                            if (null != _changes.DeletedElements && _changes.DeletedElements.Any())
                            {
                                foreach (string id in _changes.DeletedElements.Keys)
                                {
                                    DeletedObjects.Add(id);
                                    IEnumerable<Association> associationsInner = aRepo.FindByExternalId(extRefId, id);
                                    if (null != associationsInner && associationsInner.Any())
                                    {
                                        DeletedAssociatedObjects.Add(id);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
