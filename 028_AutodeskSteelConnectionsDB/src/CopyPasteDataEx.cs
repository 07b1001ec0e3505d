/*
 * Carries steel-connection data across a Revit copy/paste by keeping id mappings between the
 * source document, a temporary clipboard database and the target document. At copy time the two
 * InitOrig methods record, for the copied ids, the external Guid and the Revit UniqueId from the
 * source document. During paste, RegisterPastedElement and RegisterPastedMaterial record
 * source-to-target element ids, and InitCopyHandle2PasteHandle takes the clipboard-to-target Guid
 * map. RemapExtObjectIdForPastedElem then joins these maps to rewrite material references and
 * unique ids on the pasted elements. OnRemoveCutting tears down the clipboard database and clears
 * the source-side maps, while ClosePasteDbUtil clears the paste-side state.
 */
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;
using DocumentManager = Autodesk.AdvanceSteel.DocumentManagement.DocumentManager;
using Document = Autodesk.Revit.DB.Document;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// State falls into two groups with separate lifetimes: the source-side maps
    /// (_rvtOrigId2OrigUid, _rvtOrigMatId2OrigUniqueId) and _copyDb are reset by OnRemoveCutting,
    /// while the paste-side maps and PasteUtil are reset by ClosePasteDbUtil.
    /// </summary>
    internal class CopyPasteDataEx 
    {

         /// <summary>
        /// Mapping from the original (stored in the copy/paste clipboard) uniqueID to the uniqueID revit uniqueID 
        /// </summary>
        Dictionary<ElementId, Guid> _rvtOrigId2OrigUid = new Dictionary<ElementId, Guid>();

        /// <summary>
        /// Mapping from the original (stored in the copy/paste clipboard) material uniqueID to the uniqueID revit material uniqueID 
        /// </summary>
        Dictionary<ElementId, string> _rvtOrigMatId2OrigUniqueId = new Dictionary<ElementId, string>();

        /// <summary>
        /// Mapping from the the (stored in the copy/paste clipboard) to the paste AS DB 
        /// </summary>
        Dictionary<ElementId, ElementId> _origRevitId2PastedRevitId = new Dictionary<ElementId, ElementId>();
        /// <summary>
        /// Material counterpart of _origRevitId2PastedRevitId, keyed by the source material id;
        /// only entries whose key also appears in _rvtOrigMatId2OrigUniqueId are used during
        /// remapping.
        /// </summary>
        Dictionary<ElementId, ElementId> _origRevitMatId2PastedRevitMatId = new Dictionary<ElementId, ElementId>();

        /// <summary>
        /// Assigned from outside; AfterReplaceDummyParents does nothing while it is null, and
        /// ClosePasteDbUtil sets it back to null, so a second call after a successful one is a
        /// no-op.
        /// </summary>
        public PasteDbUtl PasteUtil { get; set; }

        /// <summary>
        /// Temporary clipboard database; DeregisterDatabase returns early and OnRemoveCutting skips
        /// its teardown while this is null.
        /// </summary>
        private Autodesk.AutoCAD.DatabaseServices.Database _copyDb;

        public Autodesk.AutoCAD.DatabaseServices.Database CopyDb
        {
            get => _copyDb;
            set { _copyDb = value; }
        }

        /// <summary>
        /// Mapping from the external (Revit, AIM) unique id from the copy database to the external unique id in the paste one
        /// </summary>
        Dictionary<Guid, Guid> _copy2TargetMap = new Dictionary<Guid, Guid>();

        /// <summary>
        /// Mapping from the external (Revit, AIM) unique id from the copy database to the external unique id in the paste one
        /// </summary>
        internal Dictionary<Guid, Guid> CopyPasteUidsMap => _copy2TargetMap;

        /// <summary>
        /// Register the original Revit element id and the element id in the target document
        /// </summary>
        /// <param name="originalId"></param>
        /// <param name="pastedId"></param>
        public void RegisterPastedElement(ElementId originalId, ElementId pastedId)
        {
            // The indexer overwrites, so registering the same original id twice keeps the last
            // pasted id instead of throwing.
            _origRevitId2PastedRevitId[originalId] = pastedId;
        }

        public void RegisterPastedMaterial(ElementId originalId, ElementId pastedId)
        {
            _origRevitMatId2PastedRevitMatId[originalId] = pastedId;
        }

        /// <summary>
        /// Returns without recording anything when the source document has no steel attachments.
        /// The map must be empty on entry, so OnRemoveCutting has to run between two copies; a
        /// repeated id in copiedElems just overwrites its entry.
        /// </summary>
        public void InitOrigId2OrigHandle(Document sourceDoc, IList<ElementId> copiedElems)
        {
            SteelAttDocument attDoc = SteelModelManager.Instance.GetAttachments(sourceDoc);
            if (attDoc != null)
            {
                SCAssert.Assert(_rvtOrigId2OrigUid.Count() == 0, "_rvtOrigId2OrigHandle map should be empty!");
                foreach (var e in copiedElems)
                {
                    _rvtOrigId2OrigUid[e] = attDoc.RevitLink.GetExtUniqueId(e);
                }
            }
        }

        /// <summary>
        /// Same precondition as InitOrigId2OrigHandle; ids that no longer resolve to an element in
        /// sourceDoc are skipped, so their materials are not remapped later.
        /// </summary>
        public void InitOrigMatId2OrigUniqueId(Document sourceDoc, IList<ElementId> copiedElems)
        {
            SteelAttDocument attDoc = SteelModelManager.Instance.GetAttachments(sourceDoc);
            if (attDoc != null)
            {
                SCAssert.Assert(_rvtOrigMatId2OrigUniqueId.Count() == 0, "_rvtOrigMatId2OrigUniqueId map should be empty!");
                foreach (var e in copiedElems)
                {
                    Element elem = sourceDoc.GetElement(e);
                    if (elem != null)
                        _rvtOrigMatId2OrigUniqueId[e] = elem.UniqueId;
                }
            }
        }

        /// <summary>
        /// Initialize the mapping of the handles of paste database elements
        /// </summary>
        /// <param name="args"></param>
        public void InitCopyHandle2PasteHandle(IdMappingEventArgs args)
        {
            // Replaces the map with a new dictionary holding a copy of the entries, so a reference
            // obtained earlier from CopyPasteUidsMap keeps pointing at the old dictionary.
            _copy2TargetMap = new Dictionary<Guid, Guid>(args.UidMapping);
        }

        /// <summary>
        /// Returns a new list of the target ids, empty when nothing was registered.
        /// </summary>
        public List<ElementId> GetPastedElemIds()
        {
            return _origRevitId2PastedRevitId.Values.ToList();
        }

        /// <summary>
        /// Makes _copyDb the working database so that GetCurrentDatabase yields its steel database,
        /// finds the matching entry in the document's database list and destroys it. The document's
        /// current database is restored in the finally block, but the working database and _copyDb
        /// itself are left as they are.
        /// </summary>
        internal void DeregisterDatabase()
        {
            if (null == _copyDb)
            {
                return;
            }

            using (Autodesk.AdvanceSteel.DocumentManagement.Document doc = DocumentManager.GetCurrentDocument())
            {
                SCAssert.Assert(null != doc, "Invalid document!");

                OpenDatabase oldDocCurrentDb = doc.CurrentDatabase;
                bool success = false;
                try
                {
                    HostApplicationServices.WorkingDatabase = _copyDb;
                    Autodesk.AdvanceSteel.CADLink.Database.Database dbCurrent = DocumentManager.GetCurrentDatabase();

                    SCAssert.Assert(null != dbCurrent, "Invalid clipboard!");

                    OpenDatabase dbToDelte = null;
                    foreach (OpenDatabase db in doc.Databases)
                    {
                        // Matches on the Internal members rather than on the objects themselves,
                        // and stops at the first hit.
                        if (null != db
                            && null != db.CADDatabase
                            && db.CADDatabase.Internal == dbCurrent.Internal)
                        {
                            dbToDelte = db;
                            break;
                        }
                    }

                    // When no entry matches, success stays false and the assert in finally reports
                    // it, just as it does for an exception.
                    if (null != dbToDelte)
                    {
                        DocumentManager.DestroyDatabase(dbToDelte.CADDatabase);
                        success = true;
                    }
                }
                catch (System.Exception)
                {
                    success = false;
                }
                finally
                {
                    SCAssert.Assert(success, "Cannot deregister temporary clipboard database !");

                    doc.CurrentDatabase = oldDocCurrentDb;
                }
            }
        }

        /// <summary>
        /// Closes and destroys the steel database behind _copyDb, then clears the source-side maps
        /// and disposes _copyDb. The database is destroyed before Dispose, while _copyDb is still
        /// alive, and the maps are cleared even when _copyDb is null.
        /// </summary>
        public void OnRemoveCutting()
        {
            if (_copyDb != null)
            {
                using (Autodesk.AdvanceSteel.DocumentManagement.Document doc = DocumentManager.GetCurrentDocument())
                {
                    if (doc != null)
                    {
                        OpenDatabase oldDocCurrentDb = doc.CurrentDatabase;

                        try
                        {
                            HostApplicationServices.WorkingDatabase = _copyDb;
                            Autodesk.AdvanceSteel.CADLink.Database.Database dbCurrent = DocumentManager.GetCurrentDatabase();

                            if (dbCurrent != null)
                            {
                                dbCurrent.CloseInput(true);
                                DocumentManager.DestroyDatabase(dbCurrent);
                            }

                        }
                        catch (System.Exception e)
                        {
                            SCAssert.Assert(false, e);
                        }
                        finally
                        {
                            // The previous current database is put back only if there was one.
                            if (oldDocCurrentDb != null)
                            {
                                doc.CurrentDatabase = oldDocCurrentDb;
                            }
                        }
                    }
                }
            }

            // Emptying these maps lets the next InitOrig calls pass their empty-map asserts; the
            // paste-side maps are left for ClosePasteDbUtil.
            _rvtOrigId2OrigUid.Clear();
            _rvtOrigMatId2OrigUniqueId.Clear();

            if (_copyDb != null)
            {
                _copyDb.Dispose();
                _copyDb = null;
            }
        }

        /// <summary>
        /// Runs in two phases that both need every map filled: first material references on pasted
        /// steel objects are rewritten, then each pasted Revit element gets its pasted Guid.
        /// Nothing happens when the target document has no steel attachments.
        /// </summary>
        public void RemapExtObjectIdForPastedElem(Document targetDoc)
        {
            SteelAttDocument attDoc = SteelModelManager.Instance.GetAttachments(targetDoc);
            if (attDoc != null)
            {
                #region Remap materials

                // copiedMatId2newMatId maps a source material UniqueId to the UniqueId of its
                // pasted copy, and only materials recorded at copy time take part.
                if (_rvtOrigMatId2OrigUniqueId.Count > 0)
                {
                    Dictionary<string, string> copiedMatId2newMatId = new Dictionary<string, string>();

                    foreach (var e in _origRevitMatId2PastedRevitMatId)
                    {
                        if (_rvtOrigMatId2OrigUniqueId.ContainsKey(e.Key))
                        {
                            Material pasteMaterial = targetDoc.GetElement(e.Value) as Material;
                            SCAssert.Assert(null != pasteMaterial, "Material lost during copy/paste!");

                            if (null != pasteMaterial)
                            {
                                SteelElementProperties.RegisterMaterial(targetDoc, e.Value,
                                    pasteMaterial.UniqueId);

                                var origCopyRevitMatId = _rvtOrigMatId2OrigUniqueId[e.Key];
                                copiedMatId2newMatId.Add(origCopyRevitMatId, pasteMaterial.UniqueId);
                            }
                        }
                    }

                    // Walks every pasted steel object by its target Guid. If its material is, say,
                    // "A" and "A" was pasted as "B", it is rewritten to "B"; an identity entry
                    // leaves it untouched.
                    foreach (var e in _copy2TargetMap)
                    {
                        Guid uid = e.Value;
                        AtomicElement atomProp = (SteelModelManager.Instance.GetASObject(targetDoc, uid)) as AtomicElement;
                        if (null != atomProp)
                        {
                            string matId = atomProp.Material;
                            if (copiedMatId2newMatId.ContainsKey(matId))
                            {
                                string newMatId = copiedMatId2newMatId[matId];
                                if (newMatId != matId)
                                {
                                    atomProp.Material = newMatId;
                                }
                            }
                            else
                            {
                                // if the steel element is referncing an material id which is not register with 
                                // SteelElementProperties then register that id with the current material. Typical
                                // case is if the steel element is referncing the default material.
                                Material mat = targetDoc.GetElement(matId) as Material;
                                // If matId does not resolve to a material in the target document,
                                // the object is left alone and nothing is cached.
                                if (null != mat)
                                {
                                    ElementId matEId = SteelElementProperties.GetRevitMaterialId(targetDoc, matId);
                                    // Registration happens only when the id is not already known,
                                    // so existing registrations are kept.
                                    if (matEId == ElementId.InvalidElementId)
                                    {
                                        SteelElementProperties.RegisterMaterial(targetDoc, mat.Id,
                                            mat.UniqueId);
                                    }
                                
                                    // Caching matId as an identity entry sends later objects with
                                    // the same material into the first branch, where newMatId
                                    // equals matId and no change is made.
                                    copiedMatId2newMatId.Add(matId, matId);
                                }
                            }
                        }
                    }
                }
                #endregion

                // Follows a chain for each pasted element: source element id to copied Guid
                // through _rvtOrigId2OrigUid, then copied Guid to pasted Guid through
                // _copy2TargetMap.
                foreach (var e in _origRevitId2PastedRevitId)
                {
                    Guid copiedAMUid;
                    _rvtOrigId2OrigUid.TryGetValue(e.Key, out copiedAMUid);

                    // TryGetValue leaves Guid.Empty on a miss, so elements not recorded at copy
                    // time are skipped without an assert.
                    if (Guid.Empty != copiedAMUid)
                    {
                        Guid pastedAMUid;
                        if (_copy2TargetMap.TryGetValue(copiedAMUid, out pastedAMUid))
                        {
                            Element revitElem = targetDoc.GetElement(e.Value);
                            if (null != revitElem)
                            {
                                SteelElementProperties sepOrig = SteelElementProperties.GetSteelElementProperties(revitElem);
                                if (null != sepOrig)
                                {
                                    sepOrig.UniqueID = pastedAMUid;
                                    // The whole map is passed so that the element's other external
                                    // Guids taken from the copy can be translated as well.
                                    sepOrig.UpdateExternalUniqueIdsAfterPaste(_copy2TargetMap);
                                }
                            }
                            else
                            {
                                // A pasted element that cannot be opened is reported and skipped.
                                SCAssert.Assert(null != revitElem, "Cannot open the pasted Revit element !");
                            }
                        }
                        else
                        {
                            SCAssert.Assert(false, "Could not find a corresponding paste id for the input copy id !");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls PasteUtil's post-processing and then clears the paste-side state; if the call
        /// throws, the exception is reported and ClosePasteDbUtil is not reached, so the maps are
        /// kept.
        /// </summary>
        public void AfterReplaceDummyParents(Document targetDoc)
        {
            if (PasteUtil != null)
            {
                try
                {
                    PasteUtil.AfterReplaceDummyParents(targetDoc);
                    ClosePasteDbUtil(targetDoc);
                }
                catch (System.Exception e)
                {
                    SCAssert.Assert(false, "Replace Dummy Parent error: "+e.Message);
                }
            }
        }

        /// <summary>
        /// After this, GetPastedElemIds returns an empty list and RemapExtObjectIdForPastedElem
        /// finds nothing to remap until new registrations arrive.
        /// </summary>
        public void ClosePasteDbUtil(Document targetDoc)
        {
            PasteUtil = null;
            _origRevitId2PastedRevitId.Clear();
            _origRevitMatId2PastedRevitMatId.Clear();
            _copy2TargetMap.Clear();
        }
    }
}
