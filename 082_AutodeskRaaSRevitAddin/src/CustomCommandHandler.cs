/*
 * Command behind the render-progress menu item. It first makes sure a non-expired Autodesk
 * web-services login exists, prompting through the UI login when needed. It then either brings the
 * upload progress dialog forward or opens the gallery site, depending on UploadingProcess.
 */
using System.Windows.Input;
using Autodesk.Revit;
using System;
using Autodesk.RaaS.RevitAddin;
namespace Autodesk.RaaS.RevitAddin
{
    internal class CustomCommandHandler : ICommand
    {
        public CustomCommandHandler()
        {

        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Set by the ribbon utilities while an upload is under way; Execute uses it to choose
        /// between the progress dialog and the gallery.
        /// </summary>
        public bool UploadingProcess { get; set; }

        public void Execute(object parameter)
        {
            AdWebServicesBase adwsbase = AdWebServicesBase.GetInstance();
            AdWebServicesBaseUI adwsbaseui = AdWebServicesBaseUI.GetInstance();

            if (!adwsbase.IsLoggedIn() || adwsbase.IsLoginExpired())
            {
                // Here popup the login dialog and after login, do the action as below
                if (!adwsbaseui.Login())
                {
                    return;
                }
            }

            // Rechecked after the prompt so nothing runs unless a valid, non-expired session now
            // exists.
            if (!adwsbase.IsLoggedIn() || adwsbase.IsLoginExpired())
                return;

            if (UploadingProcess)
            {
                // Show followed by Activate also brings an already open dialog to the front.
                RenderCommand.UploadingProgressDialog.Show();
                RenderCommand.UploadingProgressDialog.Activate();
            }
            else
                RenderServiceEntry.Go2MyGallery();
        }
    }
}
