/*
 * Enables a rule-editing command only when exactly one reference is selected in a non-family
 * document and that reference has Lightbox associations, and lets the user change which rule set
 * each association uses. CanExecuteImpl looks the associations up first by the reference's
 * external store id and data. If none are found, it looks them up by the local element id, stores
 * the list in _assocs and records in _bFromLocal which lookup matched. ExecuteImpl reads that
 * stored state, so it depends on CanExecuteImpl having run for the current selection. Edits are
 * made on copies in a dialog, and only associations whose RulesSetId changed are written back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.LightboxDB;
using Autodesk.LightboxUI.Filters;
using Autodesk.LightboxUI.Properties;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;
using LightboxCoreImpl.UnitOfWork;
using LightboxUI;
using Association = LightboxCore.Model.Association;
using Selection = Autodesk.Revit.UI.Selection.Selection;

namespace Autodesk.LightboxUI
{
    public class ApplicableRulesCmd : LBCmdBinding
    {
        /// <summary>
        /// Associations found by the last successful CanExecuteImpl; ExecuteImpl edits these same
        /// objects in place when their rule set changes.
        /// </summary>
        List<Association> _assocs;
        /// <summary>
        /// True when _assocs came from the local-element lookup rather than the external one; it is
        /// passed on to RulesDialog.
        /// </summary>
        bool _bFromLocal = false;


        internal ApplicableRulesCmd(UIControlledApplication application): base( application, "ID_COORDINATION_APPLICABLE_RULES")
        {
        }

        protected override void CanExecuteImpl(object sender, CanExecuteEventArgs args)
        {
            //default value for result...
            bool result = false;
            UIApplication revitApp = sender as UIApplication;

            UIDocument uidoc = revitApp?.ActiveUIDocument;
            // Family documents are excluded, so the command stays disabled there.
            if (uidoc != null && !uidoc.Document.IsFamilyDocument)
            {
                //check if a valid element is selected...
                try
                {
                    Selection sel = revitApp.ActiveUIDocument.Selection;
                    if (sel != null)
                    {
                        var refers = sel.GetReferences();
                        // Exactly one reference is required; zero or several selected references
                        // leave the command disabled.
                        if (refers.Count == 1)
                        {
                            //get first valid id...
                            string lightboxProjId = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(uidoc.Document);
                            // When no project id comes back, no association lookup is tried and
                            // the command stays disabled.
                            if (!string.IsNullOrEmpty(lightboxProjId))
                            {
                                var firstreference = refers.First();
                                // A store id of -1 and null data mean "not an external element";
                                // the external lookup is skipped unless
                                // GetDataFor_Reference_ToExternalElement fills them in.
                                int externalStoreId = -1;
                                string externalData = null;
                                int externalId = 0;
                                Utils.GetDataFor_Reference_ToExternalElement(uidoc.Document, firstreference, ref externalStoreId, ref externalData, ref externalId);
                                if (externalStoreId > -1 && !string.IsNullOrWhiteSpace(externalData))
                                {
                                    //check if is a valid element from a CEA link
                                    var assocRepo = LightboxCore.Engine.GetAssociationsRepository(lightboxProjId);
                                    if (assocRepo != null)
                                    {
                                        // An empty result counts as no match, so the local lookup
                                        // below still runs.
                                        var associaions = assocRepo.FindByExternalId(externalStoreId, externalData);
                                        if (associaions != null)
                                        {
                                            if (associaions.Any())
                                            {
                                                _assocs = associaions.ToList();
                                                _bFromLocal = false;
                                                result = true;
                                            }
                                        }
                                    }
                                }

                                // Fallback, reached when the reference is not external or the
                                // external lookup found no associations.
                                if (!result)
                                {
                                    //check first if the selection is from a local element...
                                    var localId = Utils.GetIdFor_Reference_ToLocalElement(uidoc.Document, firstreference);
                                    if (!string.IsNullOrWhiteSpace(localId))
                                    {
                                        //check if is a valid element from a CEA link
                                        var assocRepo = LightboxCore.Engine.GetAssociationsRepository(lightboxProjId);
                                        if (assocRepo != null)
                                        {
                                            var associaions = assocRepo.FindByLocalId(localId);
                                            if (associaions != null)
                                            {
                                                if (associaions.Any())
                                                {
                                                    _assocs = associaions.ToList();
                                                    _bFromLocal = true;
                                                    result = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is posted as a debug warning; result is only set after a
                    // successful lookup, so the command is then disabled.
                    Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(ex.Message, "Sample Developer", "2021/07/26");
                }
            }

            args.CanExecute = result;
        }

        protected override void ExecuteImpl(object sender, ExecutedEventArgs args)
        {
            UIApplication revitApp = sender as UIApplication;
            UIDocument uidoc = revitApp?.ActiveUIDocument;

            // _assocs stays null until CanExecuteImpl has found associations at least once.
            if (_assocs != null && uidoc != null)
            {
                //Create Tmp list of associations, to allow roll back if user does not press OK button...

                List<Association> asocc = _assocs;
                // Each association is copied field by field so the dialog edits copies; if the
                // user cancels, the originals in asocc are untouched.
                List<Association> assoct = new List<Association>();
                foreach (Association association in asocc)
                {
                    assoct.Add(new Association(association.LocalId, association.ReferenceId, association.ExternalId, association.RulesSetId, association.Version));
                }

                string lightboxProjId = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(uidoc.Document);

                using (Transaction trans = new Transaction(uidoc.Document, Resources.String_EditAssociation))
                {
                    trans.Start();
                    // The unit of work is opened inside the transaction and committed just before
                    // it, so the repository writes and the Revit change are committed together.
                    using (IUnitOfWork uow = new UnitOfWork(lightboxProjId, RevitRepoStorageHelper.Instance))
                    {
                        //show the dialog
                        RulesDialog dlg = new RulesDialog(revitApp, assoct, _bFromLocal);
                        if (dlg.ShowDialog() == true)
                        {
                            //in this case we can update our list that it is in UI...

                            //compare the original and the edited associations...and update all that are not the same...
                            bool bFoundDif = false;
                            List<bool> rezNeedsUpdate = new List<bool>();
                            // Index i pairs each original with its copy, so this relies on the
                            // dialog keeping the list's length and order. Example: with three
                            // associations where only the second copy got a new RulesSetId,
                            // rezNeedsUpdate becomes false, true, false and only the second is
                            // saved.
                            for (int i = 0; i < asocc.Count; i++)
                            {
                                if (asocc[i].RulesSetId == assoct[i].RulesSetId)
                                {
                                    rezNeedsUpdate.Add(false);
                                }
                                else
                                {
                                    rezNeedsUpdate.Add(true);
                                    bFoundDif = true;
                                }
                            }
                            if (bFoundDif)
                            {
                                var repo = LightboxCore.Engine.GetAssociationsRepository(lightboxProjId);
                                if (repo != null)
                                {
                                    for (int i = 0; i < asocc.Count; i++)
                                    {
                                        if (rezNeedsUpdate[i])
                                        {
                                            // The new rule set is written onto the original
                                            // object, which is the same list held in _assocs, and
                                            // that object is then saved.
                                            asocc[i].RulesSetId = assoct[i].RulesSetId;
                                            repo.Update(asocc[i]);
                                        }
                                    }
                                }
                                // The commit runs even when the repository was null; when no
                                // RulesSetId differs, neither the unit of work nor the transaction
                                // is committed before their using blocks end.
                                uow.Commit();
                                trans.Commit();
                            }
                        }
                    }
                }
            }
        }
    }
}
