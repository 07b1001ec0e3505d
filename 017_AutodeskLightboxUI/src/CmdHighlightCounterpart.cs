/*
 * Selects every counterpart of an element the user picks, through Lightbox associations. When the
 * picked element has a local id, it is the local side: the external side of each association is
 * resolved to a Revit reference in one of three ways. These are a plain host element id when the
 * stored reference has no project id, then the external data manager, then a linked Revit file
 * named by that project id. Without a local id the pick is treated as the external side, with a
 * second pick inside a link instance if needed, and the local host elements of the matching
 * associations are collected. The results replace the current selection, or a message box reports
 * that nothing was found. Exceptions, including a cancelled pick, are only logged, and the command
 * always returns Succeeded.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Autodesk.LightboxDB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using LightboxCore.Model;
using LightboxCore.Repository;
using LightboxCore;
using System.Linq;
using Reference = Autodesk.Revit.DB.Reference;

namespace Autodesk.LightboxUI
{
    /// <summary>
    /// Revit reads these attributes: manual regeneration, an automatic transaction around Execute,
    /// and journaling through the command data.
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Automatic)]
    [Journaling(JournalingMode.UsingCommandData)]
    public class CmdHighlightCounterpart : IExternalCommand
    {
        public Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            UIDocument uidoc = commandData.Application.ActiveUIDocument;

            IList<Reference> refs = new List<Reference>();
            Dictionary<Document, ICollection<ElementId>> docToIds = new Dictionary<Document, ICollection<ElementId>>();
            try
            {
                // PickObject throws when the user presses Esc; the outer catch logs it, and with
                // refs still empty the not-found message box follows.
                Reference r = uidoc.Selection.PickObject(ObjectType.Element,
                    "Select an element of the association");

                if (null != r)
                {
                    Element el = uidoc.Document.GetElement(r);
                    if (null != r)
                    {
                        string strHostProjectId = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(uidoc.Document);

                        IAssociationsRepository aRepo = Engine.GetAssociationsRepository(strHostProjectId);
                        IReferencesRepository rRepo = Engine.GetReferencesRepository(strHostProjectId);

                        if (null != aRepo && null != rRepo)
                        {
                            // A null or empty local id means the pick is not a local element, for
                            // example a link instance, and the else branch handles it.
                            string localId = Utils.GetIdFor_Reference_ToLocalElement(uidoc.Document, r);
                            if (null != localId && false == String.IsNullOrEmpty(localId))
                            {
                                IEnumerable<Association> associations = aRepo.FindByLocalId(localId);

                                if (null != associations)
                                {
                                    foreach (Association assoc in associations)
                                    {
                                        if (null != assoc)
                                        {
                                            string extId = assoc.ExternalId;
                                            LightboxCore.Model.Reference reference = rRepo.FindById(assoc.ReferenceId);
                                            if (null != reference && false == String.IsNullOrWhiteSpace(extId))
                                            {
                                                // A reference without a project id stands for the
                                                // host model itself, so the external id is read as a
                                                // host element id; for example, "4567" selects
                                                // ElementId 4567.
                                                if (String.IsNullOrWhiteSpace(reference.ProjectId))
                                                {
                                                    int projId = -1;
                                                    // External ids that are not numeric, or that equal
                                                    // -1, are skipped without a message.
                                                    if(int.TryParse(extId, out projId) && projId != -1)
                                                    {
                                                        Element rfElem = uidoc.Document.GetElement(new ElementId(projId));
                                                        if (null != rfElem)
                                                            refs.Add(new Reference(rfElem));
                                                    }
                                                }
                                                else
                                                {
                                                    // First the external data manager is tried with the
                                                    // external id and lineage id. Only if it returns
                                                    // null and ProjectId names an existing file is that
                                                    // file treated as a linked Revit model.
                                                    Reference externalRef = ExternalDataTypeManager.GetReferenceOfExternalObject(uidoc.Document, extId, reference.LineageId);
                                                    if (null != externalRef)
                                                        refs.Add(externalRef);
                                                    else if (System.IO.File.Exists(reference.ProjectId))
                                                    {
                                                        int projId = -1;
                                                        if (int.TryParse(extId, out projId) && projId != -1)
                                                        {
                                                            // Maps an element id inside the linked model to a
                                                            // reference in the host document, so it can be
                                                            // selected from the host.
                                                            Reference rfFromLink = Utils.GetReferenceInHostDocForElementInRevitLinkedInstance(uidoc.Document, reference.ProjectId, new ElementId(projId));
                                                            if (null != rfFromLink)
                                                                refs.Add(rfFromLink);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // localId not valid, try to see if its a linked doc instance. If it is, maybe use can highlight counterpart in linked doc
                                bool isLinkedInstance = false;
                                // A link instance has no local id of its own, so the user gets a
                                // second pick inside the link; Esc throws and keeps the link instance pick in r.
                                if (el is RevitLinkInstance)
                                {
                                    // Keeps the link instance pick, so the catch below can put it
                                    // back when the second pick is cancelled.
                                    Reference linkRef = r;
                                    try
                                    {
                                        // The second pick uses ObjectType.LinkedElement so the
                                        // user can choose an element inside the link instead of
                                        // the whole instance.
                                        r = uidoc.Selection.PickObject(ObjectType.LinkedElement,
                                                        "Select the linked rvt element of the association. Press ESC to highlight counterpart(s) of the linked model only.");
                                        isLinkedInstance = (null != r);
                                    }
                                    catch (Exception e)
                                    {
                                        // esc pressed
                                        Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(e.Message, "Chris Example", "2021/07/26", 126, "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addins\\Lightbox\\Source\\LightboxUI\\TestCommands\\CmdHighlightCounterpart.cs");
                                        // With the link instance pick restored, the lookup below
                                        // runs for the link instance itself and not for an element
                                        // inside it.
                                        r = linkRef;
                                    }
                                }


                                if (null != r)
                                {
                                    if (isLinkedInstance)
                                        refs.Clear();

                                    int projRefId = -1;
                                    string projElementId = null;
                                    int projRefVersion = 0;
                                    // Reads the external reference id, external id and version of
                                    // r through ref parameters; the -1 and null starting values
                                    // fail the check below if they are left unchanged.
                                    Utils.GetDataFor_Reference_ToExternalElement(uidoc.Document, r, ref projRefId, ref projElementId, ref projRefVersion);
                                    if (projRefId > -1 && false == string.IsNullOrEmpty(projElementId))
                                    {
                                        // These are associations in which the picked element is
                                        // the external side, so each one's LocalId names a host
                                        // element.
                                        IEnumerable<Association> associations = aRepo.FindByExternalId(projRefId, projElementId);
                                        if (null != associations && associations.Any())
                                        {
                                            foreach (Association assoc in associations)
                                            {
                                                string hostElemId = assoc.LocalId;
                                                if (null != hostElemId)
                                                {
                                                    int elemIdInt = -1;
                                                    // LocalId is parsed as an integer element id; values
                                                    // that fail to parse, or that equal -1, are skipped.
                                                    if (int.TryParse(hostElemId, out elemIdInt) && elemIdInt != -1)
                                                    {
                                                        Element rfElem = uidoc.Document.GetElement(new ElementId(elemIdInt));
                                                        if (null != rfElem)
                                                            refs.Add(new Reference(rfElem));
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
            }
            catch (Exception e)
            {
                Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(e.Message, "Chris Example", "2021/07/26", 177, "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addins\\Lightbox\\Source\\LightboxUI\\TestCommands\\CmdHighlightCounterpart.cs");
            }

            // Replaces the current selection only when at least one counterpart was resolved.
            if (refs.Count > 0)
            {
                uidoc.Selection.SetReferences(refs);
            }
            else
            {
                MessageBox.Show("Could not find any counterpart.", "Lightbox");
            }

            // Succeeded is returned even when nothing was found or an exception was logged, so
            // Revit reports no failure.
            return Result.Succeeded;
        }
        
    }
}
