/*
 * Acknowledges pending Lightbox changes for the associations of one element, picked by the user or
 * given by id. Both paths resolve the document's Lightbox project id, look up associations in that
 * project's association repository, reduce them to distinct pairs of reference id and external id,
 * and call the changes tracker once per pair. Each batch runs in a Revit transaction that wraps a
 * Lightbox unit of work, and both are committed only after every pair has been acknowledged.
 */
using System.Collections.Generic;
using System.Windows;
using Autodesk.LightboxDB;
using Autodesk.LightboxUI.Properties;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using LightboxCore;
using LightboxCore.Model;
using LightboxCore.Repository;
using LightboxCoreImpl.UnitOfWork;
using Reference = Autodesk.Revit.DB.Reference;

namespace Autodesk.LightboxUI
{
    [Transaction(TransactionMode.Manual)] // is Manual intentionally
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]
    public class AcknowledgeChangeCmd : IExternalCommand
    {
        /// <summary>
        /// The user picks a subelement, and its associations are found through either its local id
        /// or the data read from its linked model. A message box appears whenever no pair was
        /// acknowledged, for any reason, and the returned result is Succeeded in both cases.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIDocument uidoc = commandData.Application.ActiveUIDocument;
            Reference r = uidoc.Selection.PickObject(ObjectType.Subelement, "Select an element of the association");
            bool succeeded = false;
            if (r != null)
            {
                Element elem = uidoc.Document.GetElement(r);
                if (r != null)
                {
                    // Gets the document's Lightbox project id, creating one if absent; it keys
                    // both repositories and the unit of work below.
                    string projectId = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(uidoc.Document);
                    var assocRepo = LightboxCore.Engine.GetAssociationsRepository(projectId);
                    var refsRepo = LightboxCore.Engine.GetReferencesRepository(projectId);
                    if (assocRepo != null && refsRepo != null)
                    {
                        // acknowledge all changes for the associations set
                        IEnumerable<Association> assocs = null;
                        // A pick in the host model yields a local id; when it yields none, lookup
                        // falls back to the reference id and external id read for an external
                        // element.
                        string idLocal = Utils.GetIdFor_Reference_ToLocalElement(uidoc.Document, r);
                        if (idLocal != null && !string.IsNullOrEmpty(idLocal))
                        {
                            assocs = assocRepo.FindByLocalId(idLocal);
                        }
                        else
                        {
                            // refId -1 and a null idExt act as sentinels: if the helper leaves
                            // either unset, assocs stays null and nothing is acknowledged.
                            int refId = -1;
                            string idExt = null;
                            int n = 0;
                            Utils.GetDataFor_Reference_ToExternalElement(uidoc.Document, r, ref refId, ref idExt, ref n);
                            if (refId > -1 && !string.IsNullOrEmpty(idExt))
                            {
                                assocs = assocRepo.FindByExternalId(refId, idExt);
                            }
                        }

                        if (assocs != null)
                        {
                            // Groups associations by reference id into sets of external ids so
                            // each pair is acknowledged once. Example: (1, A), (1, A) and (2, B)
                            // become {1: {A}, 2: {B}}, which gives two tracker calls.
                            Dictionary<int, HashSet<string>> dict = new Dictionary<int, HashSet<string>>();
                            foreach (var a in assocs)
                            {
                                int refId = a.ReferenceId;
                                HashSet<string> ids = null;
                                dict.TryGetValue(refId, out ids);
                                if (ids == null)
                                {
                                    ids = new HashSet<string>();
                                    dict[refId] = ids;
                                }
                                ids.Add(a.ExternalId);
                            }

                            // If any tracker call throws, neither Commit runs, and disposing the
                            // uncommitted Revit transaction rolls it back.
                            using (Transaction t = new Transaction(uidoc.Document, Resources.String_AcknowledgeChange))
                            {
                                t.Start();
                                using (var c = new UnitOfWork(projectId, RevitRepoStorageHelper.Instance))
                                {
                                    foreach (var kvp in dict)
                                    {
                                        foreach(var idExt in kvp.Value)
                                        {
                                            // Set before the call, so it is true as soon as at
                                            // least one pair exists.
                                            succeeded = true;
                                            LightboxCore.Engine.ChangesTracker.AcknowledgeObjectChanges(projectId, kvp.Key, idExt);
                                        }
                                    }
                                    c.Commit();
                                    t.Commit();
                                }
                            }
                        }
                    }
                }
            }

            if (!succeeded)
            {
                MessageBox.Show("Changes were not acknowledged. Maybe incorrect element selected?", "Lightbox");
            }

            return Result.Succeeded;
        }

        /// <summary>
        /// For one local element, acknowledges only the changes from the reference named in
        /// changesStatus, and returns true when at least one external id was acknowledged. Returns
        /// false on a null or invalid argument, a missing repository or no matching association. It
        /// starts its own Revit transaction, so no other transaction may be open on doc.
        /// </summary>
        public static bool AcknowledgeChangesPerLocalElementPerExternalReference(Document doc, ElementId localId, ChangesStatus changesStatus)
        {
            bool ret = false;
            if (doc == null || localId == null || ElementId.InvalidElementId == localId || changesStatus == null)
                return ret;

            string projectId = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(doc);

            // The plain ElementId string is used as the local id, so FindByLocalId finds
            // associations only if they store their local side in this form.
            string idLocal = localId.ToString();
            var assocRepo = LightboxCore.Engine.GetAssociationsRepository(projectId);
            if (assocRepo != null)
            {
                // acknowledge all changes for the associations set
                IEnumerable<Association> assocs = null;
                if (!string.IsNullOrEmpty(idLocal))
                    assocs = assocRepo.FindByLocalId(idLocal);

                if (assocs != null)
                {
                    // Keeps only associations whose ReferenceId equals changesStatus.ReferenceId;
                    // the set drops repeated external ids.
                    HashSet<string> ids = new HashSet<string>();
                    foreach ( var a in assocs)
                    {
                        if (changesStatus.ReferenceId == a.ReferenceId)
                        {
                            ids.Add(a.ExternalId);
                        }
                    }
                    // No transaction is started when nothing matched, so a call that matches
                    // nothing leaves the document untouched.
                    if (ids.Count > 0)
                    {
                        using (Transaction t = new Transaction(doc, Resources.String_AcknowledgeChange))
                        {
                            t.Start();
                            using (var c = new UnitOfWork(projectId, RevitRepoStorageHelper.Instance))
                            {
                                foreach (var idExt in ids)
                                {
                                    ret = true;
                                    LightboxCore.Engine.ChangesTracker.AcknowledgeObjectChanges(projectId, changesStatus.ReferenceId, idExt);
                                }
                                c.Commit();
                                t.Commit();
                            }
                        }
                    }
                }
            }

            
            return ret;
        }

        
    }
}
