/*
 * Removes Lightbox associations from the selected elements through a Revit command binding.
 * CanExecuteImpl reduces the current selection to the references that have associations and stores
 * them in a field, enabling the command only when the helper reports success. ExecuteImpl removes
 * the associations of those stored references in a transaction, with a different helper when the
 * "LinkCloudSvf" debug mode is set, and then selects only the stored references.
 */
using Autodesk.LightboxDB;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;
using Autodesk.LightboxUI.Properties;
using System.Collections.Generic;

namespace Autodesk.LightboxUI
{
    public class RemoveAssociationCmd : LBCmdBinding
    {
        /// <summary>
        /// Filled through a ref parameter by each CanExecuteImpl call; ExecuteImpl works only from
        /// this list, not from the current selection.
        /// </summary>
        private IList<Reference> _selectedReferencesToRemoveAssoc = null;

        internal RemoveAssociationCmd(UIControlledApplication application) :
            base(application, "ID_COORDINATION_REMOVE_ASSOCIATION")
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
                        if (null != refs && refs.Count > 0)
                        {
                            // The helper's return value decides whether the command is enabled,
                            // and the same call rewrites the stored reference list.
                            bEnable = Utils.KeepRvtReferencesWithAssociations(doc.Document, refs, ref _selectedReferencesToRemoveAssoc);
                        }
                    }
                }
            }

            args.CanExecute = bEnable;
        }

        protected override void ExecuteImpl(object sender, ExecutedEventArgs args)
        {
            UIApplication app = sender as UIApplication;

            UIDocument doc = app?.ActiveUIDocument;
            if (null != _selectedReferencesToRemoveAssoc && _selectedReferencesToRemoveAssoc.Count > 0 && null != doc)
            {
                doc.RefreshActiveView();

                string strHostProjectId = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(doc.Document);
                if (false == string.IsNullOrEmpty(strHostProjectId))
                {
                    if (Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet("LinkCloudSvf"))
                    {
                        using (Transaction tNs = new Transaction(doc.Document, Resources.String_RemoveAssociations))
                        {
                            tNs.Start();
                            // The transaction commits only when the helper returns true; otherwise
                            // the using block ends it without a commit.
                            if (RevitAssociationsHelper.RemoveAssociationsFromLightboxRepos(doc.Document, _selectedReferencesToRemoveAssoc))
                            {
                                tNs.Commit();
                            }
                        }
                    }
                    else
                    {
                        using (Transaction tNs = new Transaction(doc.Document, Resources.String_RemoveAssociations))
                        {
                            tNs.Start();
                            // Without the debug mode, only associations between analytical and
                            // physical elements are removed, through the separate helper.
                            if (RevitAssociationsHelper.RemoveAnalyticalPhysicalAssociationsFromLightboxRepos(doc.Document, _selectedReferencesToRemoveAssoc))
                            {
                                tNs.Commit();
                            }
                        }
                    }
                    // deselect elements without associations
                    doc.Selection.SetReferences((IList<Reference>)new List<Reference>(_selectedReferencesToRemoveAssoc));
                    // Redraws so the changed selection and any removed associations show at once.
                    doc.RefreshActiveView();
                }
            }
        }
    }
}
