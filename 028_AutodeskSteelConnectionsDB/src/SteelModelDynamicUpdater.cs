/*
 * Collects pending steel fabrication work for each Revit document and then applies it: deleting
 * dependent elements, and finding which elements must be checked out in workshared models. Static
 * notification methods turn changed or deleted external Guids into an UnprocessedInfo record,
 * created on first use and kept in a static dictionary keyed by Document. Execute, called by Revit
 * as an IUpdater, deletes the accumulated element ids unless the document has no sync state or a
 * sync is marked DuringSTC. GetElements2Checkout combines the recorded regen closure with the
 * stored checkout ids. Clear drops a document's record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;
using Addin = Autodesk.SteelConnectionsDB.SteelModelManager;

namespace Autodesk.SteelConnectionsDB
{
    class SteelModelDynamicUpdater : IUpdater
    {
        #region IUpdater Implementation
        /// <summary>
        /// Runs only when SteelModelSyncState has an entry for the document and it is not in
        /// DuringSTC. Otherwise the pending deletions are left in place.
        /// </summary>
        public void Execute(UpdaterData data)
        {
            var doc = data.GetDocument();
            if (!SteelModelSyncState.HasStateFor(doc))
                return;

            var state = SteelModelSyncState.Instance(doc);
            if (state != null && state.DuringSTC)
                return;

            //complete deletion
            CompleteDeletion(doc);
        }

        /// <summary>
        /// Does nothing when the document has no record or its delete set is empty. The ids are
        /// copied into a fresh HashSet before doc.Delete. The stored set itself is not changed
        /// here, so it stays until Clear removes the record.
        /// </summary>
        public void CompleteDeletion(Document doc)
        {
            UnprocessedInfo info;
            if (m_sDocumentInfo.TryGetValue(doc, out info))
            {
                bool hasDeletion = info.Elements2Delete != null && info.Elements2Delete.Any();
                if (hasDeletion)
                {
                    HashSet<ElementId> elements2Delete = new HashSet<ElementId>();
                    elements2Delete.UnionWith(info.Elements2Delete);
                    doc.Delete(elements2Delete);
                }
            }
        }

        /// <summary>
        /// Returns an empty set unless the document has attachments, is workshared, has a RevitLink
        /// and has a recorded UnprocessedInfo. Otherwise the result is the regen closure mapped to
        /// ElementIds, plus any ids that ElementsDeleted stored.
        /// </summary>
        public static HashSet<ElementId> GetElements2Checkout(Document doc)
        {
            HashSet<ElementId> elements2Checkout = new HashSet<ElementId>();
            var attachments = Addin.Instance.GetAttachments(doc);
            if ( attachments != null )
            {
                if (doc.IsWorkshared)
                {
                    UnprocessedInfo info = null;
                    m_sDocumentInfo.TryGetValue(doc, out info);
                    // calculate the regen closure
                    // this includes all the hard fab/reg-feature connections & the hard connections causing is
                    RvtExtLink rel = attachments.RevitLink;
                    if (rel != null)
                    {
                        if (info != null)
                        {
                            if (info.RegenInfo != null)
                            {
                                // get all the hard items, to feed into the internal regen closure
                                IEnumerable<Guid> closures = info.RegenInfo.getBasicRegenClosure();
                                // GetRevitId yields InvalidElementId for Guids with no Revit
                                // element. These are filtered out, so only real elements are
                                // returned.
                                elements2Checkout.UnionWith(closures.Select(e => rel.GetRevitId(e)).Where(e => e != ElementId.InvalidElementId));
                            }
                            if (info.Elements2Checkout != null && info.Elements2Checkout.Any())
                            {
                                elements2Checkout.UnionWith(info.Elements2Checkout);
                            }
                        }
                    }
                    else
                        SCAssert.Assert(false, "cannot access Rvt-AS links dictionary") ;
                }
            }
            return elements2Checkout;
        }

        #endregion

        #region Updater registration methods

        /// <summary>
        /// Records exploded connection objects as kNotify changes, but only for workshared
        /// documents and non-empty input. Nothing is evaluated here; the closure is read later by
        /// GetElements2Checkout.
        /// </summary>
        public static void FabricationConnectionExploded(Document doc, IEnumerable<Guid> inputObjects)
        {
            if (inputObjects != null && inputObjects.Any())
            {
                var attachments = Addin.Instance.GetAttachments(doc);
                if (attachments != null)
                {
                    if (doc.IsWorkshared)
                    {
                        UnprocessedInfo info = null;
                        // Lazy setup shared by the record methods: a new record gets a
                        // RegenClosure, and an existing record without one gets it added. The
                        // record's checkout and delete sets start empty from their field
                        // initializers.
                        if (!m_sDocumentInfo.TryGetValue(doc, out info))
                        {
                            info = new UnprocessedInfo();
                            info.RegenInfo = new Worksharing.RegenClosure(attachments, false);
                            m_sDocumentInfo.Add(doc, info);
                        }
                        else if (info.RegenInfo == null)
                            info.RegenInfo = new Worksharing.RegenClosure(attachments, false);

                        info.RegenInfo.AddChangedItems(inputObjects, Worksharing.RegenInfo.eRegenReason.kNotify); // closure will be evaluated later
                    }
                }
            }
        }

        /// <summary>
        /// Same guards and lazy setup as FabricationConnectionExploded. The regen reason depends on
        /// which kind of object is about to be created.
        /// </summary>
        public static void FabricationElementWillBeCreated(Document doc, GeomObjectType type, IEnumerable <Guid> inputObjects)
        {
            if (inputObjects != null && inputObjects.Any())
            {
                var attachments = Addin.Instance.GetAttachments(doc);
                if (attachments != null)
                {
                    if (doc.IsWorkshared)
                    {
                        UnprocessedInfo info = null;
                        m_sDocumentInfo.TryGetValue(doc, out info);
                        if (info == null)
                        {
                            info = new UnprocessedInfo();
                            info.RegenInfo = new Worksharing.RegenClosure(attachments, false);
                            m_sDocumentInfo.Add(doc, info);
                        }
                        else if (info.RegenInfo == null)
                            info.RegenInfo = new Worksharing.RegenClosure(attachments, false);
                        
                        // For example, kBaseWeld or kCustomFitting is added as
                        // kHardFeatureChanged, kProxyMember as kNotify, and kConnDrillpoints as
                        // kWeakFeatureChanged. Any other type raises an assert and adds nothing.
                        switch (type)
                        {
                            case GeomObjectType.kBaseWeld:
                            case GeomObjectType.kConnectionFeature:
                            case GeomObjectType.kConnectCuts:
                            case GeomObjectType.kBaseAssembly:
                            case GeomObjectType.kAssemblyMember:
                            case GeomObjectType.kConnBasePoint:
                            case GeomObjectType.kCustomFitting:
                                {
                                    info.RegenInfo.AddChangedItems(inputObjects, Worksharing.RegenInfo.eRegenReason.kHardFeatureChanged);
                                    break;
                                }
                            case GeomObjectType.kProxy:
                            case GeomObjectType.kProxyMember:
                                {
                                    info.RegenInfo.AddChangedItems(inputObjects, Worksharing.RegenInfo.eRegenReason.kNotify);
                                    break;
                                }
                            case GeomObjectType.kConnWeldMark:
                            case GeomObjectType.kConnWeldText:
                            case GeomObjectType.kConnDrillpoints:
                                {
                                    info.RegenInfo.AddChangedItems(inputObjects, Worksharing.RegenInfo.eRegenReason.kWeakFeatureChanged);
                                    break;
                                }
                            default:
                                SCAssert.Assert(false, "Unhandled object creation (for checkout)");
                                break;
                        }
                    }
                }
            }
        }
        #endregion

        #region regen capability
        // mark this connection for automatic regeneration
        // we don't currently track minor feature changes
        // we don't do sketch checkouts !!
        public static void ElementHardChanged(Document doc, Guid extIdChanged)
        {
            // Records one Guid with reason kHardChange, and only in workshared documents. Repeated
            // calls add to the same RegenClosure for the document.
            var attachments = Addin.Instance.GetAttachments(doc);
            if (attachments != null)
            {
                if (doc.IsWorkshared)
                {
                    UnprocessedInfo info;
                    if (!m_sDocumentInfo.TryGetValue(doc, out info))
                    {
                        info = new UnprocessedInfo();
                        info.RegenInfo = new Worksharing.RegenClosure(attachments, false);
                        m_sDocumentInfo.Add(doc, info);
                    }
                    else if (info.RegenInfo == null)
                        info.RegenInfo = new Worksharing.RegenClosure(attachments, false);

                    info.RegenInfo.AddChangedItem(extIdChanged, Worksharing.RegenInfo.eRegenReason.kHardChange); // closure will be evaluated later
                }
            }
        }

        #endregion

        #region change capability
        // mark these objects for delete
        // both the same input fab objects, and their dependents
        public static void ElementsDeleted(Document doc, IList<Guid> extIdsDeleted)
        {
            // A null or empty list returns at once, before any record is created.
            if( extIdsDeleted == null || !extIdsDeleted.Any()) return;
            
            var attachments = Addin.Instance.GetAttachments(doc);
            if (attachments != null)
            {
                RvtExtLink rel = attachments.RevitLink;
                // find all the objects depending on these
                // we need to distinguish between model level objects, object friends and sketch level objects, object friends
                RvtDeleteClosure deleteClosure = new RvtDeleteClosure() ;
                // The closure is built from all deleted Guids. Example: deleting {A}, where B and
                // C depend on A, gives a closure containing A, B and C. After ExceptWith it is {B,
                // C}, and only those are mapped to ElementIds for deletion.
                HashSet<Guid> deletedClosure = deleteClosure.GetExtendedClosureFor(doc, extIdsDeleted.ToHashSet(), ClosureChangeType.kDeletedObject);
                // remove from the above all items in extIdsDeleted (we don't need to delete them again)
                deletedClosure.ExceptWith(extIdsDeleted);

                HashSet<ElementId> elements2Delete = new HashSet<ElementId>(deletedClosure.Select(e => rel.GetRevitId(e)).Where(e => e != ElementId.InvalidElementId));
                // The regen input is the deleted Guids plus their dependents, so the checkout
                // covers everything the erase affects. In the example above that is {A, B, C},
                // each with reason kErased.
                HashSet<Guid> toChangeClosure = extIdsDeleted.ToHashSet();
                toChangeClosure.UnionWith(deletedClosure);
                HashSet<ElementId> elements2CheckOut = new HashSet<ElementId>();

                // A separate RegenClosure is used here, not the record's RegenInfo, and its result
                // is flattened straight into ElementIds. For a document that is not workshared,
                // the checkout set stays empty, but the deletions are still recorded below.
                if (doc.IsWorkshared)
                {
                    Worksharing.RegenClosure regenClosure = new Worksharing.RegenClosure(attachments, false);
                    regenClosure.AddChangedItems(toChangeClosure, Worksharing.RegenInfo.eRegenReason.kErased);
                    IEnumerable<Guid> closures = regenClosure.getBasicRegenClosure();
                    elements2CheckOut.UnionWith(closures.Select(e => rel.GetRevitId(e)).Where(e => e != ElementId.InvalidElementId));
                }

                UnprocessedInfo info;
                // Unlike the other record methods, this one creates a record even for documents
                // that are not workshared, because deletion applies to every document.
                if (!m_sDocumentInfo.TryGetValue(doc, out info))
                {
                    info = new UnprocessedInfo()
                    {
                        Elements2Checkout = new HashSet<ElementId>(),
                        Elements2Delete = new HashSet<ElementId>()
                    };
                    m_sDocumentInfo.Add(doc, info);
                }
                else
                {
                    // Both sets are checked for null before the UnionWith calls below, so those
                    // calls always have a set to add to.
                    if (info.Elements2Checkout == null)
                        info.Elements2Checkout = new HashSet<ElementId>();
                    if (info.Elements2Delete == null)
                        info.Elements2Delete = new HashSet<ElementId>();
                }

                // UnionWith adds to the results of earlier calls rather than replacing them. An id
                // that appears in several calls is stored once.
                info.Elements2Checkout.UnionWith(elements2CheckOut);
                info.Elements2Delete.UnionWith(elements2Delete);
            }
        }
        #endregion

        // reset document structures
        public static void Clear(Document doc)
        {
            // Removing a record that does not exist is a no-op, so Clear can be called for any
            // document.
            m_sDocumentInfo.Remove(doc);
        }

        #region Updater Base Impl
        // standard updater defs
        public static UpdaterId UpdaterId { get => m_updaterId; }
        /// <summary>
        /// A fixed add-in Guid and updater Guid. The UpdaterId property and GetUpdaterId both
        /// return this one static instance, so registration and the updater report the same id.
        /// </summary>
        private static UpdaterId m_updaterId = new UpdaterId(new AddInId(new Guid("9f2e732a-289e-4185-b701-15d33c31653f")), new Guid("6EAEAFDE-25A1-4167-8FC0-855C51264DA1"));

        public string GetAdditionalInformation()
        {
            return "Steel Fabrication Updater: Ensures consistency of Steel Fabriucation information in the model.";
        }

        public ChangePriority GetChangePriority()
        {
            // The Structure priority sets where Revit runs this updater relative to other updaters
            // in the same change pass.
            return ChangePriority.Structure;
        }

        public UpdaterId GetUpdaterId()
        {
            return m_updaterId;
        }

        public string GetUpdaterName()
        {
            return "Steel Fabrication Updater";
        }

        #endregion

        #region member vars
        // holds the graph layout and edge information that will be used by the transaction finalizer
        private static Dictionary<Document, UnprocessedInfo> m_sDocumentInfo = new Dictionary<Document, UnprocessedInfo>();
        /// <summary>
        /// One pending-work record per document. RegenInfo stays null until a record method runs in
        /// a workshared document. The two sets collect ids across calls until Clear removes the
        /// record.
        /// </summary>
        private class UnprocessedInfo
        {
            public Worksharing.RegenClosure RegenInfo = null;
            public HashSet<ElementId> Elements2Checkout = new HashSet<ElementId>();
            public HashSet<ElementId> Elements2Delete = new HashSet<ElementId>();
        }
        #endregion

    }
}
