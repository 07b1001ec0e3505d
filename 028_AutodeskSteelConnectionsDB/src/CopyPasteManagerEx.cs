/*
 * Copies steel fabrication data along with Revit elements and keeps it per cut id. On copy,
 * elements that have an external handle are collected. Their AutoCAD representations, plus those
 * of related Advance Steel objects, are written with Wblock into a separate database held by that
 * cut's CopyPasteDataEx. On paste, BeforePasteElements marks the target as pasting and adds
 * fabrication data if it has none. OnPasteElements then registers the Revit id map and inserts the
 * stored database inside a fabrication transaction, while an ObjectsInserted handler records the
 * handle mappings. CurrentCutId is shared state: GetCurrentCopyPasteData and every step after it
 * use whichever cut OnCopyElements or BeforePasteElements last set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.DocumentManagement;
using Document = Autodesk.Revit.DB.Document;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;

using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;
using DatabaseLink = Autodesk.AdvanceSteel.CADLink.Database;

namespace Autodesk.SteelConnectionsDB
{
    class CopyPasteManagerEx
    {
        /// <summary>
        /// Created eagerly; the constructor is private, so Instance is the only way to reach the
        /// shared state.
        /// </summary>
        private static CopyPasteManagerEx _instance = new CopyPasteManagerEx();
        public static CopyPasteManagerEx Instance
        {
            get { return _instance; }
        }
        private CopyPasteManagerEx()
        {
        }

        /// <summary>
        /// Selects the entry GetCurrentCopyPasteData returns; it is set on copy and before paste,
        /// and reset to Guid.Empty when that cut is destroyed.
        /// </summary>
        private Guid CurrentCutId { get; set; }
        /// <summary>
        /// One entry per cut id, created on copy and removed only by OnCutWillBeDestroyed.
        /// </summary>
        private Dictionary<Guid, CopyPasteDataEx> _data = new Dictionary<Guid, CopyPasteDataEx>();

        /// <summary>
        /// Guid.Empty never counts as a cutting, whatever is stored in the dictionary.
        /// </summary>
        public bool HasCutting(Guid cutId)
        {
            bool ret = false;
            if (cutId != Guid.Empty)
            {
                ret = _data.ContainsKey(cutId);
            }
            return ret;
        }

        /// <summary>
        /// Runs only when the source has steel attachments and at least one id was copied;
        /// DuringCopy is true for the duration of the work. If no copied element has a handle, no
        /// entry is created, so HasCutting stays false for this cut and paste is refused.
        /// </summary>
        public void OnCopyElements(Document sourceDoc, ISet<ElementId> arrIdsCopied, Guid cutId)
        {
            SteelAttDocument steelAtt = SteelModelManager.Instance.GetAttachments(sourceDoc);
            if (steelAtt != null && arrIdsCopied.Count > 0)
            {
                // steel has a transaction for replacing missed elements !
                SCAssert.Assert(!IsReplaceDummyParentsActive(), "Paste stage should be inactive!");

                // Pending tasks are executed first so the steel model is current before it is
                // written out.
                SteelModelManager.Instance.ExecuteAllTasks(sourceDoc);
                SteelModelSyncState.Instance(sourceDoc).DuringCopy = true;

                this.CurrentCutId = cutId;

                List<ElementId> arrRvtIdsToBeCopied = new List<ElementId>();
                // Only ids with a non-blank external handle are kept; for example, three copied
                // ids of which one has a handle give a one-element list.
                foreach (ElementId rvtId in arrIdsCopied)
                {
                    RvtExtLink ext = steelAtt.RevitLink;
                    if (ext != null)
                    {
                        string handle = ext.GetExtHandle(rvtId);
                        if (!string.IsNullOrWhiteSpace(handle))
                        {
                            arrRvtIdsToBeCopied.Add(rvtId);
                        }
                    }
                }
                // Every Revit material of the source is passed on, not only those used by the
                // copied elements, so their unique ids can be recorded.
                IList<ElementId> rvtMaterials = SteelElementProperties.GetAllRevitMaterialsIds(sourceDoc);

                if (arrRvtIdsToBeCopied.Count > 0)
                {
                    CopyPasteDataEx cpData = Instance.CreateCopyPasteData(cutId);
                    Instance.CopyToClipboard(sourceDoc, arrRvtIdsToBeCopied, rvtMaterials, cpData);
                }
                SteelModelSyncState.Instance(sourceDoc).DuringCopy = false;
            }
        }

        /// <summary>
        /// Looks at the element for each pair's value id: steel elements are registered as pasted
        /// elements, materials as pasted materials, and anything else is ignored.
        /// </summary>
        private void RegisterPastedElems(Document doc, IDictionary<ElementId, ElementId> idsMap)
        {
            foreach (var idPair in idsMap)
            {
                Element elem = doc.GetElement(idPair.Value);
                SteelElementProperties p = SteelElementProperties.GetSteelElementProperties(elem);
                if (p != null)
                {
                    GetCurrentCopyPasteData().RegisterPastedElement(idPair.Key, idPair.Value);
                }
                else if (elem is Material)
                {
                    GetCurrentCopyPasteData().RegisterPastedMaterial(idPair.Key, idPair.Value);
                }
            }
        }

        /// <summary>
        /// A null UIProxy counts as not being in sketch mode.
        /// </summary>
        public bool CanPasteElements(Document targetDoc, Guid cutId)
        {
            if (targetDoc == null)
                return false;

            if (!Instance.HasCutting(cutId))
                return false;

            if (SteelModelManager.Instance.UIProxy != null && SteelModelManager.Instance.UIProxy.IsInSketchMode(targetDoc))
                return false;

            return true;
        }

        /// <summary>
        /// When the target has no attachments, fabrication data is added first. DuringPaste and
        /// CurrentCutId are set only if attachments exist afterwards.
        /// </summary>
        public void BeforePasteElements(Document targetDoc, Guid cutId)
        {
            if (!CanPasteElements(targetDoc, cutId))
                return;

            SteelAttDocument steelAtt = SteelModelManager.Instance.GetAttachments(targetDoc);
            if (steelAtt == null)
                steelAtt = TryToAddfabricationDataOnPaste(targetDoc, cutId);

            if (steelAtt != null)
            {
                SteelModelSyncState.Instance(targetDoc).DuringPaste = true;
                this.CurrentCutId = cutId;
            }
        }

        public void OnPasteElements(Document targetDoc, Guid cutId, IDictionary<ElementId, ElementId> idsMap)
        {
            if (!CanPasteElements(targetDoc, cutId))
                return;

            // steel has a transaction for replacing missed elements !
            SCAssert.Assert(!IsReplaceDummyParentsActive(), "Paste stage should be inactive!");

            SteelAttDocument steelAtt = SteelModelManager.Instance.GetAttachments(targetDoc);
            if (steelAtt != null)
            {
                HandlePastedRvtElements(targetDoc, idsMap);
                // Points the Advance Steel document's current database back at this attachment's
                // database before the paste flag is cleared.
                steelAtt.ASDoc.CurrentDatabase = steelAtt.Db;
                SteelModelSyncState.Instance(targetDoc).DuringPaste = false;
            }
        }

        /// <summary>
        /// An empty guid map does nothing. The first non-empty call creates the PasteDbUtl, which
        /// also makes IsReplaceDummyParentsActive return true for the current cut.
        /// </summary>
        public void OnReplaceDummyParents(Document targetDoc, ElementId elemId, bool accepted, IDictionary<Guid, Guid> guidMap)
        {
            if (guidMap.Count() == 0)
                return;

            if (GetCurrentCopyPasteData().PasteUtil == null)
                GetCurrentCopyPasteData().PasteUtil = new PasteDbUtl();

            GetCurrentCopyPasteData().PasteUtil.OnReplaceDummyParents(targetDoc, elemId, accepted, guidMap);
        }
        /// <summary>
        /// Pending tasks run with commit set to false before the cut's data finishes the
        /// replacement.
        /// </summary>
        public void AfterReplaceDummyParents(Document targetDoc)
        {
            if (!IsReplaceDummyParentsActive())
                return;   // just skip .. it can be the other linked Fabrication model !

            CopyPasteDataEx cpData = GetCurrentCopyPasteData();
            if (cpData == null)
                return;

            bool commit = false;
            SteelModelManager.Instance.ExecuteAllTasks(targetDoc, commit);
            cpData.AfterReplaceDummyParents(targetDoc);
        }

        /// <summary>
        /// Unknown ids are ignored; the data is notified before it is dropped.
        /// </summary>
        public void OnCutWillBeDestroyed(Guid cutId)
        {
            CopyPasteDataEx currentCutting = null;
            if (_data.TryGetValue(cutId, out currentCutting))
            {
                currentCutting.OnRemoveCutting();
                _data.Remove(cutId);

                if (this.CurrentCutId == cutId)
                    this.CurrentCutId = Guid.Empty;
            }
        }

        /// <summary>
        /// Overwrites any entry already stored under the same cut id.
        /// </summary>
        private CopyPasteDataEx CreateCopyPasteData(Guid cutId)
        {
            var newData = new CopyPasteDataEx();
            _data[cutId] = newData;
            return newData;
        }

        /// <summary>
        /// Exceptions from registering or pasting are asserted and not rethrown, so the caller goes
        /// on clearing the paste flag.
        /// </summary>
        public void HandlePastedRvtElements(Document targetDoc, IDictionary<ElementId, ElementId> idsMap)
        {
            CopyPasteDataEx currentCutting = GetCurrentCopyPasteData();
            if (currentCutting == null)
            {
                SCAssert.Assert(false, "No CopyPasteData object");
                return;
            }
            // CopyDb stays null when nothing was written out on copy.
            if (currentCutting.CopyDb == null)
                return;

            try
            {
                RegisterPastedElems(targetDoc, idsMap);
                PasteFromClipboard(targetDoc, currentCutting);
            }
            catch (Exception e)
            {
                SCAssert.Assert(false, e);
            }
        }

        /// <summary>
        /// Inside a read-only fabrication transaction, this records the original id-to-handle and
        /// material id-to-unique-id maps. It then Wblocks the entity ids at the origin into a new
        /// database. A Wblock failure is asserted and leaves CopyDb unset.
        /// </summary>
        public void CopyToClipboard(Document sourceDoc, IList<ElementId> copiedElems, IList<ElementId> rvtMaterials, CopyPasteDataEx cpData)
        {
            if (copiedElems.Count == 0)
                return;

            using (var closure = new FabricationReadOnlyTransaction(sourceDoc))
            {
                cpData.InitOrigId2OrigHandle(sourceDoc, copiedElems);
                cpData.InitOrigMatId2OrigUniqueId(sourceDoc, rvtMaterials);

                List<ObjectId> objIdCol = GetAcadEntsIds(sourceDoc, copiedElems).ToList();
                // Wblock takes an ObjectIdCollection, so the list is copied into one.
                ObjectIdCollection idColWblock = new ObjectIdCollection();
                foreach (var id in objIdCol)
                {
                    idColWblock.Add(id);
                }

                SteelAttDocument steelAtt = SteelModelManager.Instance.GetAttachments(sourceDoc);
                if (steelAtt != null)
                {
                    try
                    {
                        cpData.CopyDb = HostApplicationServices.WorkingDatabase.Wblock(idColWblock, Point3d.Origin);
                    }
                    catch (Exception e)
                    {
                        SCAssert.Assert(false, e);
                    }
                }
            }
        }

        /// <summary>
        /// The ObjectsInserted handler is attached just before Insert and removed just after, so it
        /// records only the mappings of this insertion.
        /// </summary>
        public void PasteFromClipboard(Document targetDoc, CopyPasteDataEx cpData)
        {
            SteelModelManager.Instance.ExecuteAllTasks(targetDoc);
            SteelAttDocument steelAtt = SteelModelManager.Instance.GetAttachments(targetDoc);
            if (steelAtt != null)
            {
                using (FabricationTransaction closure = new FabricationTransaction(targetDoc, false, "Paste fabrication data", true, false))
                {
                    OpenDatabase currDb = steelAtt.Db;
                    //Attach the events.
                    currDb.ObjectsInserted += AcadEvent_PasteDb_Handler;

                    //Try to paste.
                    try
                    {
                        if (cpData.CopyDb != null)
                        {
                            // Passing true for preserveSourceDatabase leaves CopyDb intact, so the
                            // same cut can be pasted again.
                            HostApplicationServices.WorkingDatabase.Insert(Matrix3d.Identity, cpData.CopyDb, true);
                        }
                    }
                    catch (Exception e)
                    {
                        SCAssert.Assert(false, e);
                    }

                    //remove the events.
                    currDb.ObjectsInserted -= AcadEvent_PasteDb_Handler;

                    //Commit paste
                    closure.OldNewObjectsDictionary = cpData.CopyPasteUidsMap;

                    //Go in the pasted objects and remap their external id for revit.
                    cpData.RemapExtObjectIdForPastedElem(targetDoc);

                    // The uid map filled by the handler and the remapped external ids must be in
                    // place before Commit.
                    closure.Commit();
                }
                // Purging runs after the transaction is disposed.
                steelAtt.PurgeASModel();
            }
        }


        /// <summary>
        /// Works only for a known cut. If adding fabrication data throws or yields no attachments,
        /// the finally block clears DuringPaste and null is returned.
        /// </summary>
        private SteelAttDocument TryToAddfabricationDataOnPaste(Document TargetDoc, Guid cutId)
        {
            SteelAttDocument steelAtt = null;
            if (Instance.HasCutting(cutId))
            {
                try
                {
                    FabricationDataHelper.AddFabricationData(TargetDoc, null, false, false);
                    steelAtt = SteelModelManager.Instance.GetAttachments(TargetDoc);
                    SCAssert.Assert(steelAtt != null, "Cannot add fabrication data!");

                    SteelModelSyncState.Instance(TargetDoc).DuringPaste = true;
                }
                catch (Exception e)
                {
                    SCAssert.Assert(false, e);
                }
                finally
                {
                    if (steelAtt == null)
                        SteelModelSyncState.Instance(TargetDoc).DuringPaste = false;
                }
            }

            return steelAtt;
        }

        /// <summary>
        /// This first gathers the representation ids of each element's own Advance Steel object. It
        /// then adds those of every related object, found by its distinct handle. Elements that are
        /// missing or have no external id are asserted and skipped.
        /// </summary>
        private ICollection<ObjectId> GetAcadEntsIds(Document doc, ICollection<ElementId> elemIds)
        {
            List<ObjectId> objIds = new List<ObjectId>();

            List<ExtObjectId> arrExtObjIds = new List<ExtObjectId>();
            HashSet<string> relatedObjHandleSet = new HashSet<string>();
            foreach (var elemId in elemIds)
            {
                Element elem = doc.GetElement(elemId);
                SCAssert.Assert(elem != null, "Cannot open the Revit element !");
                if (elem != null)
                {
                    ExtObjectId extId = elem.GetExtObjectId(doc);
                    SCAssert.Assert(extId != null, "The external object id is null !");
                    if (extId != null)
                    {
                        arrExtObjIds.Add(extId);
                    }
                }
            }
            if (arrExtObjIds.Count == 0)
                return objIds;
            List<FilerObject> arrRelatedObj = new List<FilerObject>();
            foreach (var extId in arrExtObjIds)
            {
                FilerObject foAS = SteelModelManager.Instance.GetASObject(doc, extId);
                if (foAS != null)
                {
                    // Note: CloneController.GetRelatedObjects doesn't work on a FilerObject that doesn't belong to a Database !
                    List<FilerObject> arrFO = new List<FilerObject> { foAS };
                    // Each object is passed in its own one-element list.
                    arrRelatedObj.AddRange(CloneController.GetRelatedObjects(arrFO));
                }
            }
            // The handle set removes duplicates when copied objects share related objects.
            foreach (var relatedObj in arrRelatedObj)
            {
                relatedObjHandleSet.Add(relatedObj.Handle);
            }
            if (arrExtObjIds.Count > 0)
            {
                // get the ASAcadDb entities
                foreach (var extId in arrExtObjIds)
                {
                    FilerObject foAS = SteelModelManager.Instance.GetASObject(doc, extId);
                    SCAssert.Assert(foAS != null, "Cannot open the AS filer object !");
                    if (foAS != null)
                    {
                        DatabaseLink.ObjectId acadId = DatabaseManager.GetReprId(foAS);
                        if (!acadId.IsNull())
                        {
                            // Converts the link id to an AutoCAD ObjectId through its old id
                            // value; null representation ids are skipped.
                            ObjectId oId = new ObjectId(acadId.AsOldId());
                            objIds.Add(oId);
                        }
                    }
                }
                foreach (var handle in relatedObjHandleSet)
                {
                    FilerObject foAS = SteelModelManager.Instance.GetASObject(doc, handle);
                    SCAssert.Assert(foAS != null, "Cannot open the AS filer object !");
                    if (foAS != null)
                    {
                        DatabaseLink.ObjectId acadId = DatabaseManager.GetReprId(foAS);
                        if (!acadId.IsNull())
                        {
                            ObjectId oId = new ObjectId(acadId.AsOldId());
                            objIds.Add(oId);
                        }
                    }
                }
            }
            return objIds;
        }

        /// <summary>
        /// Build the old = new object ids dictionary
        /// </summary>
        internal static void AcadEvent_PasteDb_Handler(object sender, IdMappingEventArgs args)
        {
            // Runs during Insert in PasteFromClipboard and writes into the entry chosen by
            // CurrentCutId.
            CopyPasteManagerEx.Instance.GetCurrentCopyPasteData().InitCopyHandle2PasteHandle(args);
        }

        /// <summary>
        /// True only once the current cut has a PasteUtil, that is after a non-empty
        /// OnReplaceDummyParents.
        /// </summary>
        public bool IsReplaceDummyParentsActive()
        {
            if (CurrentCutId == Guid.Empty)
                return false;

            CopyPasteDataEx currentCutting = null;
            if (!_data.TryGetValue(CurrentCutId, out currentCutting))
                return false;

            return currentCutting.PasteUtil != null;
        }
        /// <summary>
        /// Asserts and returns null when CurrentCutId has no entry, including when it is
        /// Guid.Empty.
        /// </summary>
        public CopyPasteDataEx GetCurrentCopyPasteData()
        {
            CopyPasteDataEx currentCutting = null;
            if (!_data.TryGetValue(CurrentCutId, out currentCutting))
            {
                SCAssert.Assert(false, "Current copy/paste data is null !");
            }
            return currentCutting;
        }
    }
}
