/*
 * Revit external command and command handlers that open the settings dialog for the active
 * document. CanPnIdSettingsCommandExecute applies the same document checks as the modeler command
 * but ignores the active view type. invokePnIdSettingsDialog builds and initializes a settings
 * view model and publishes it on RevitHostApp while the modal dialog is open. It saves on
 * confirmation and reports the open and close timestamps through PnIDWaypoint.
 */
using System.Diagnostics;
using System.Windows.Interop;
using System;
using System.Collections.Generic;
using PnIDModeler;
using PnIDModeler.Models;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI.Events;
using Core = Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using RevitModelingHost.ViewModels;
using RevitModelingHost.Views;

namespace RevitModelingHost
{
    [Transaction(TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Journaling(JournalingMode.NoCommandData)]
    public class PnIDInteropSettings : Autodesk.Revit.UI.IExternalCommand
    {
        public static void CanPnIdSettingsCommandExecute(object obj, Autodesk.Revit.UI.Events.CanExecuteEventArgs avgs)
        {

            Document curDocument = avgs.ActiveDocument;
            if (curDocument == null || curDocument.IsFamilyDocument)
            {
                avgs.CanExecute = false;
                return;
            }
            else
            {
                if (!Autodesk.Revit.UI.BrowserUtility.DocumentAllowChange(curDocument))
                {
                    avgs.CanExecute = false;
                    return;
                }
                else if (Autodesk.Revit.UI.BrowserUtility.IsInSketchMode(curDocument))
                {
                    avgs.CanExecute = false;
                    return;
                }
            }
            avgs.CanExecute = true;
        }

        public static void PnIdSettingsCommandExecute(object obj, Autodesk.Revit.UI.Events.ExecutedEventArgs avgs)
        {
            try
            {
                Document curDocument = avgs.ActiveDocument;
                invokePnIdSettingsDialog(curDocument);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static void invokePnIdSettingsDialog(Document doc)
        {
            // A null document or a failed initialization ends here, without showing the dialog or
            // sending timestamps.
            if (doc == null) return;
            SettingsDialogViewModel settingsViewModel = new SettingsDialogViewModel(doc);
            if (!settingsViewModel.initalize()) return;

            // Published only for the life of the dialog, and set back to null after the dialog
            // closes, whichever way it ends.
            RevitHostApp.SettingsViewModel = settingsViewModel;
            RevitPnIDModelerSettingsDialog revitPnIDModelerSettingsDialog = new RevitPnIDModelerSettingsDialog();
            revitPnIDModelerSettingsDialog.DataContext = settingsViewModel;

            WindowInteropHelper windowInteropHelper = new WindowInteropHelper(revitPnIDModelerSettingsDialog);
            // Owning the dialog by Revit's main window keeps it in front of Revit while it is
            // modal.
            windowInteropHelper.Owner = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
            var adpProperties = new Dictionary<string, string>();
            // The 's' format gives a sortable UTC timestamp to the second; the close time is added
            // later under a second key.
            adpProperties.Add(PnIDWaypoint.att_settingDialogOpenTS, DateTime.UtcNow.GetDateTimeFormats('s')[0].ToString());
            if (revitPnIDModelerSettingsDialog.ShowDialog() == true)
            {
                if (settingsViewModel != null)
                {
                    // Settings are saved only when the dialog returns true; cancelling leaves the
                    // edits in the discarded view model.
                    settingsViewModel.saveSettingsData(doc, true);
                }
                revitPnIDModelerSettingsDialog.Close();
            }
            RevitHostApp.SettingsViewModel = null;
            adpProperties.Add(PnIDWaypoint.att_settingDialogCloseTS, DateTime.UtcNow.GetDateTimeFormats('s')[0].ToString());
            // Both timestamps are sent together once the dialog has finished.
            PnIDWaypoint.Instance.collectADPData(adpProperties);
        }

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            GlobalInfo.s_UIApplication = commandData.Application;
            // The UI application is stored globally, and the dialog opens for the document of the
            // active UI document.
            invokePnIdSettingsDialog(commandData.Application.ActiveUIDocument.Document);
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
