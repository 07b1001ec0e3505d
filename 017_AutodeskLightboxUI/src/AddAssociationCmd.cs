/*
 * Adds one association between an element from external data and an element of the host Revit
 * model. Revit calls CanExecuteImpl before the command can run. It enables the command only when
 * exactly one external element is selected and that element has no association yet, and it stores
 * that element's reference, external reference id, external id and version in the fields.
 * ExecuteImpl runs only if a reference was stored this way. It asks the user to pick a target
 * element and rejects a target outside the host or a pair that already exists. It then shows a
 * rules dialog and, on confirmation, saves the association inside both a Revit transaction and a
 * Lightbox unit of work. Validation problems are posted as Revit failure messages that name both
 * elements.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;
using Autodesk.LightboxUI.Filters;
using Autodesk.LightboxUI.Properties;
using LightboxCore;
using LightboxCore.Model;
using LightboxCore.Repository;
using LightboxCoreImpl.UnitOfWork;
using System;
using System.Collections.Generic;
using Autodesk.LightboxDB;
using Reference = Autodesk.Revit.DB.Reference;

namespace Autodesk.LightboxUI
{
    public class AddAssociationCmd : LBCmdBinding
    {
        /// <summary>
        /// Source element picked during CanExecuteImpl; ExecuteImpl needs it to be non-null and
        /// uses its ElementId when it reports failures.
        /// </summary>
        private Reference _selectedReference = null;
        private string _strSelExternalId = null;
        private int _selExternalRefVer = 0;
        /// <summary>
        /// -1 marks "no external reference"; ExecuteImpl treats any value below 0 as invalid source
        /// data.
        /// </summary>
        int _nSelExternalRef = -1;

        /// <summary>
        /// Passes the fixed Revit command id to the base class, which creates the binding and wires
        /// the events to the two overrides below.
        /// </summary>
        internal AddAssociationCmd(UIControlledApplication application) :
            base(application, "ID_COORDINATION_ADD_ASSOCIATION")
        {
        }

        protected override void CanExecuteImpl(object sender, CanExecuteEventArgs args)
        {
            bool bEnable = false;
            UIApplication app = sender as UIApplication;

            UIDocument doc = app?.ActiveUIDocument;
            if (null != doc)
            {
                if (false == doc.Document.IsFamilyDocument)
                {
                    Selection sel = app.ActiveUIDocument.Selection;
                    if (null != sel)
                    {
                        IList<Reference> refs = sel.GetReferences();
                        // Only a single selected reference qualifies; an empty selection or
                        // several references keep the command disabled.
                        if (1 == refs.Count)
                        {
                            Reference r = System.Linq.Enumerable.ToList<Reference>(refs)[0];
                            // An empty original external id means the reference does not point
                            // into external data, so the command stays disabled.
                            string strOriginalExtrnalId = ExternalDataTypeManager.GetOriginalExternalId(doc.Document, r);
                            if(false == string.IsNullOrEmpty(strOriginalExtrnalId))
                            {
                                int rExt = -1;
                                string strExt = "";
                                int versExt = 0;
                                // The helper fills all three values through ref parameters; if it
                                // leaves them unchanged, the starting values -1 and "" fail the
                                // check below.
                                Utils.GetDataFor_Reference_ToExternalElement(doc.Document, r, ref rExt, ref strExt, ref versExt);
                                if (rExt > -1 && false == string.IsNullOrWhiteSpace(strExt))
                                {
                                    string lbHostProjId = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(doc.Document);

                                    IAssociationsRepository repo = Engine.GetAssociationsRepository(lbHostProjId);
                                    System.Collections.Generic.IEnumerable<Association> list = repo.FindByExternalId(rExt, strExt);

                                    // The command is enabled only for an external element that is
                                    // not associated yet. A null result from the repository counts
                                    // the same as an empty one.
                                    if (list == null || false == System.Linq.Enumerable.Any(list))
                                    {
                                        // These fields are written only on an enabling pass;
                                        // ExecuteImpl reads them later without checking the
                                        // selection again.
                                        _selectedReference = r;
                                        // the elements is valid, in a proper document
                                        _nSelExternalRef = rExt;
                                        _strSelExternalId = strExt;
                                        _selExternalRefVer = versExt;
                                        bEnable = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // bEnable is true only when every nested check passed and the fields were refreshed.
            args.CanExecute = bEnable;
        }

        protected override void ExecuteImpl(object sender, ExecutedEventArgs args)
        {
            UIApplication app = sender as UIApplication;

            UIDocument doc = app?.ActiveUIDocument;
            if (null != _selectedReference && null != doc)
            {
                // The same filter instance limits the interactive pick and then checks the picked
                // element again through ValidSelection.
                TargetElementSelectionFilter filter = new TargetElementSelectionFilter();
                // this selected element is the target element, ie the host element of the association
                Reference selRef = app.ActiveUIDocument.Selection.PickObject(
                        ObjectType.Element, filter, Resources.String_AddAssociationStatusBarText);

                if (null != selRef)
                {
                    // Clears the selection and redraws before the dialog, so the source element no
                    // longer shows as selected.
                    doc.Selection.SetReferences((IList<Reference>)new List<Reference>());
                    doc.RefreshActiveView();

                    // create a dialog with properties for the new association
                    string strHostProjectId = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(doc.Document);
                    // Transaction needed in context of Shared Coordination
                    using (Transaction tr = new Transaction(doc.Document, Resources.String_AddAssociation))
                    {
                        // The transaction starts before the unit of work is opened, so the Revit
                        // document and the Lightbox store can be committed or rolled back as a
                        // pair.
                        tr.Start();
                        // Stays true when a validation failure is posted, so the transaction that
                        // carries the failure message still commits; only cancelling the dialog
                        // sets it to false.
                        bool transactionCommited = true;

                        using (UnitOfWork __uow = new UnitOfWork(strHostProjectId, RevitRepoStorageHelper.Instance))
                        {
                            FailureMessage failMsg = null;
                            RulesDialog dialog = null;
                            try
                            {
                                if (false == filter.ValidSelection(doc.Document, selRef))
                                {
                                    failMsg = new FailureMessage(RvtFailureMessages.CanNotCreateAssociationTargetNotInHostDoc);
                                }
                                else
                                {
                                    string strSelLocalId = Utils.GetIdFor_Reference_ToLocalElement(doc.Document, selRef);
                                    // A local id for the target is required, along with a valid
                                    // external reference id and external id cached from
                                    // CanExecuteImpl; if any is missing, the generic cannot-create
                                    // failure is posted.
                                    bool bDistinct = false == string.IsNullOrWhiteSpace(strSelLocalId) &&
                                        (-1 < _nSelExternalRef) && false == string.IsNullOrWhiteSpace(_strSelExternalId);
                                    if (bDistinct)
                                    {
                                        IAssociationsRepository repo = Engine.GetAssociationsRepository(strHostProjectId);
                                        if (null != repo)
                                        {
                                            IEnumerable<Association> associations = repo.FindByLocalId(strSelLocalId);
                                            bool distinct = true;
                                            if (null != associations)
                                            {
                                                // For example, if target "1234" already has an
                                                // association whose ReferenceId is 5 and the cached
                                                // external reference is 5, the pair counts as a
                                                // duplicate and the loop stops.
                                                foreach (Association association in associations)
                                                {
                                                    if (association.ReferenceId == _nSelExternalRef)
                                                    {
                                                        distinct = false;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (false == distinct)
                                            {
                                                failMsg = new FailureMessage(RvtFailureMessages.CanNotCreateAssociationSourceElementAssociationAlreadyExists);
                                            }
                                            else
                                            {
                                                int selRefRefId = -1; // since this is local host, there is no reference
                                                // Builds the association from the target's local id
                                                // and the cached external reference id, external id
                                                // and version.
                                                Association asTo = new Association(strSelLocalId, _nSelExternalRef, _strSelExternalId, selRefRefId, _selExternalRefVer);
                                                List<Association> lstAS = new List<Association> { asTo };
                                                // The dialog gets a one-item list holding the new
                                                // association, so any rules edited in the dialog
                                                // apply to this same object before it is stored.
                                                dialog = new RulesDialog(app, lstAS, false);

                                                // ShowDialog returns a nullable bool, so a null
                                                // result counts as cancellation here, the same as
                                                // false.
                                                if (true == dialog.ShowDialog())
                                                {
                                                    AssociationsRepoHelper.AddAssociation(strHostProjectId, asTo);
                                                    // Once the association is stored, its reference id
                                                    // and external id are passed to the changes tracker
                                                    // through AcknowledgeObjectChanges.
                                                    Engine.ChangesTracker.AcknowledgeObjectChanges(strHostProjectId, asTo.ReferenceId, asTo.ExternalId);
                                                }
                                                else
                                                {
                                                    transactionCommited = false;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        failMsg = new FailureMessage(RvtFailureMessages.CanNotCreateAssociation);
                                    }
                                }

                                if (null != failMsg)
                                {
                                    ICollection<ElementId> failingElements = new List<ElementId>();
                                    // Both the source and the picked target are listed as failing
                                    // elements, so Revit's failure message points at the pair.
                                    failingElements.Add(_selectedReference.ElementId);
                                    failingElements.Add(selRef.ElementId);
                                    failMsg.SetFailingElements(failingElements);
                                    doc.Document.PostFailure(failMsg);
                                }

                                // The unit of work and the transaction are committed or rolled
                                // back together, each time in the same order.
                                if (transactionCommited)
                                {
                                    __uow.Commit();
                                    tr.Commit();
                                }
                                else
                                {
                                    __uow.Cancel();
                                    tr.RollBack();
                                }
                            }
                            catch (Exception ex)
                            {
                                // On any exception the message is posted as a debug warning; the
                                // unit of work gets neither Commit nor Cancel and is only disposed
                                // by its using block.
                                Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(ex.Message, "Chris Example", "2021/07/26", 198, "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addins\\Lightbox\\Source\\LightboxUI\\Commands\\AddAssociationCmd.cs");
                                // Rolls back only a transaction that is still open, since the
                                // exception may come after Commit or RollBack has already run.
                                if (tr.GetStatus() == TransactionStatus.Started)
                                {
                                    tr.RollBack();
                                }

                                // Closes the rules dialog if the exception left it on screen.
                                if (null != dialog && dialog.IsVisible)
                                {
                                    dialog.Close();
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
