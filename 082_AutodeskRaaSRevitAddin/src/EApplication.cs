/*
 * Registers the add-in with Revit. At startup it hooks the application-closing event, sets up
 * ribbon event handling, records the Revit language for Config, and binds two built-in Revit
 * commands, cloud render and render gallery, to handlers here. Each binding pairs a CanExecute
 * handler, which decides whether the command is enabled, with an Executed handler that creates a
 * fresh RenderCommand or Go2MyGalleryCommand and runs it. At closing, submission threads still
 * listed in RenderCommand.ThreadsPool cause the shared progress dialog to be shown modally.
 */
#region Namespaces
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System.Windows;
using Autodesk.RaaS.API;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.DB.Events;
using System;
#endregion

namespace Autodesk.RaaS.RevitAddin
{
    public class EApplication : IExternalApplication
    {
        public Result OnStartup(UIControlledApplication application)
        {
            application.ApplicationClosing += application_ApplicationClosing;
            RevitRibbonUIUtils.registerEvensForRevitRibbonUI( application );
            Config.LanguageType = (int)application.ControlledApplication.Language;
            // Binding by command id makes Revit run these handlers in place of the built-in
            // command's own behaviour whenever that command is invoked.
            RevitCommandId r_cmdId = RevitCommandId.LookupCommandId("ID_PHOTO_RENDER_IN_CLOUD");
            AddInCommandBinding r_cmdBind = application.CreateAddInCommandBinding(r_cmdId);
            r_cmdBind.Executed += new EventHandler<ExecutedEventArgs>(bindingRenderCmd_Executed);
            r_cmdBind.CanExecute += new EventHandler<CanExecuteEventArgs>(bindingRenderCmd_CanExecute);
            
            RevitCommandId g_cmdId = RevitCommandId.LookupCommandId("ID_PHOTO_RENDER_GALLERY");
            AddInCommandBinding g_cmdBind = application.CreateAddInCommandBinding(g_cmdId);
            g_cmdBind.Executed += new EventHandler<ExecutedEventArgs>(bindingGalleryCmd_Executed);
            g_cmdBind.CanExecute += new EventHandler<CanExecuteEventArgs>(bindingGalleryCmd_CanExecute);

            return Result.Succeeded;
        }

        /// <summary>
        /// Runs while Revit is closing; ShowDialog blocks here until the dialog is dismissed, so
        /// closing waits while submission threads are still registered.
        /// </summary>
        private void application_ApplicationClosing(object sender, ApplicationClosingEventArgs e)
        {
            if(RenderCommand.ThreadsPool.Count > 0)
            {
                // WinForms refuses ShowDialog on a form that is already visible, so a visible
                // dialog is hidden first.
                if (RenderCommand.UploadingProgressDialog.Visible)
                {
                    RenderCommand.UploadingProgressDialog.Hide();
                }

                RenderCommand.UploadingProgressDialog.ContinueToShow();
                RenderCommand.UploadingProgressDialog.TopMost = true;
                RenderCommand.UploadingProgressDialog.ShowDialog();
            }
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }

        private void bindingGalleryCmd_CanExecute(object sender, CanExecuteEventArgs e)
        {
            // Revit passes the UIApplication as sender for these bindings; anything else is
            // treated as an error.
            UIApplication uiApp = sender as UIApplication;
            if (uiApp == null)
            {
                throw new Exception("from render command execution.");
            }
            // My Gallery is enabled whenever a document is open in the UI.
            e.CanExecute = uiApp.ActiveUIDocument != null;
        }

        private void bindingGalleryCmd_Executed(object sender, ExecutedEventArgs e)
        {
            UIApplication uiApp = sender as UIApplication;
            if (uiApp == null)
            {
                throw new Exception("from gallery command execution.");
            }
            Autodesk.RaaS.RevitAddin.Go2MyGalleryCommand Go2MyGalleryCommand = new Autodesk.RaaS.RevitAddin.Go2MyGalleryCommand();
            Go2MyGalleryCommand.Execute();
        }

        private void bindingRenderCmd_CanExecute(object sender, CanExecuteEventArgs e)
        {
            UIApplication uiApp = sender as UIApplication;
            if (uiApp == null)
            {
                throw new Exception("from render command execution.");
            }
            // Rendering needs an open document that is neither read-only nor shown in viewer mode.
            e.CanExecute = uiApp.ActiveUIDocument != null && !uiApp.ActiveUIDocument.Document.IsReadOnly && !uiApp.IsViewerModeActive;
        }

        private void bindingRenderCmd_Executed(object sender, ExecutedEventArgs e)
        {
            UIApplication uiApp = sender as UIApplication;
            if (uiApp == null)
            {
                throw new Exception("from render command execution.");
            }
            // A new command object is created per click; its progress, job and thread state is
            // static, so it carries over between clicks.
            Autodesk.RaaS.RevitAddin.RenderCommand renderCommand = new Autodesk.RaaS.RevitAddin.RenderCommand();
            renderCommand.Execute(uiApp);
        }
    }
}
