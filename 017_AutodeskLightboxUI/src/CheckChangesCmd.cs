/*
 * Enables a check-for-changes command when exactly one element is selected in a non-family
 * document and that element has an external data instance of the BIM360ExternalDataTypeServer
 * type. The matching element is stored in _selectedElementId. ExecuteImpl then puts the changes
 * pane into its loading state, resets and shows the pane, and starts updating that element's link
 * to its latest version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.CoordinationModelDB;
using Autodesk.LightboxUI.Forms;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;
using LightboxUI;
using Selection = Autodesk.Revit.UI.Selection.Selection;


namespace Autodesk.LightboxUI
{
    public class CheckChangesCmd : LBCmdBinding
    {
        /// <summary>
        /// Written by CanExecuteImpl and read by ExecuteImpl; it is only overwritten when a
        /// matching element is found.
        /// </summary>
        ElementId _selectedElementId;

        internal CheckChangesCmd(UIControlledApplication application) : base(application, "ID_COORDINATION_CHECK_CHANGES")
        {
        }

        protected override void CanExecuteImpl(object sender, CanExecuteEventArgs args)
        {
            bool result = false;
            UIApplication revitApp = sender as UIApplication;

            UIDocument uidoc = revitApp?.ActiveUIDocument;
            if (uidoc != null && uidoc.Document != null && !uidoc.Document.IsFamilyDocument)
            {
                Selection sel = revitApp.ActiveUIDocument.Selection;
                if (sel != null)
                {
                    List<ElementId> refids = sel.GetElementIds().ToList();
                    if (refids.Count == 1)
                    {
                        ElementId elId = refids[0];
                        // The dictionary maps element ids to external data instances of that
                        // server type; the only test is whether the selected id is a key in it.
                        IDictionary<ElementId, ExternalDataInstance> dict = ExternalDataTypeManager.GetExternalDataInstances(uidoc.Document,
                            BIM360ExternalDataTypeServer.Id);
                        if (dict != null)
                        {
                            if (dict.ContainsKey(elId))
                            {
                                _selectedElementId = elId;
                                result = true;
                            }
                        }
                    }
                }
            }

            args.CanExecute = result;
        }

        protected override void ExecuteImpl(object sender, ExecutedEventArgs args)
        {
            UIApplication revitApp = sender as UIApplication;

            UIDocument uidoc = revitApp?.ActiveUIDocument;
            if (_selectedElementId != null && ElementId.InvalidElementId != _selectedElementId && uidoc != null)
            {
                try
                {
                    // The loading indicator is queued on the pane page's dispatcher without
                    // waiting; the palette is reset and the pane shown before the link update
                    // begins.
                    DockablePaneHelper.GetInstance().ShowDuringCheckForChanges(true);
                    DockablePaneHelper.GetInstance().SetDefaultPaletteData(uidoc.Document);
                    DockablePaneHelper.GetInstance().Show(revitApp);
                    ExternalDataTypeManager.BeginUpdateLinkToLatestVersion(uidoc.Document, _selectedElementId);
                }
                catch (System.Exception ex)
                {
                    // Errors from showing the pane or starting the update are posted as a debug
                    // warning and not passed on to Revit.
                    Application.PostInHouseDbgWarn(ex.Message, "Sample Developer", "2021/07/26");
                }

            }
        }
    }
}
