// Stands in for the plant project manager's project picker (namespace Autodesk.ProcessPower.ProjectManagerUI):
// the dialog (a WPF window) and its view model, and opening a cloud P&ID project by region and id through
// the cloud document service's stand-in. No window opens: the user's choice is the host's next pick
// (host option --pick PROJECT_ID); with no pick left the user has cancelled.
using System;
using System.Windows;
using PnIDModeler.Models;
using PnIDModeler.Web;

namespace Autodesk.ProcessPower.ProjectManagerUI
{
    /// <summary>The project picker window.</summary>
    public class P360OpenProjectDialog : Window
    {
        /// <summary>Takes the host's next pick as the chosen project id; true when that project opens.</summary>
        public new bool? ShowDialog()
        {
            var model = DataContext as P360OpenProjectDialogViewModel;
            var picks = Autodesk.Revit.HostContext.Current?.Picks;
            string projectId = picks != null && picks.Count > 0 ? picks.Dequeue() : null;
            CloudDocProject project = projectId == null ? null : P360OpenProjectDialogViewModel.OpenPnIdProject(null, projectId);
            if (model != null)
            {
                model.SelectedProject = project;
                model.DialogResult = project != null;
            }
            model?.CloseAction?.Invoke();
            return project != null;
        }
    }

    public class P360OpenProjectDialogViewModel
    {
        public Action CloseAction { get; set; }
        public bool? DialogResult { get; set; }
        public CloudDocProject SelectedProject { get; set; }
        public bool HasPermissionToAssociatedProject { get; set; } = true;
        public bool IsShowingErrorMessage { get; private set; }

        public void ShowErrorMessagePage()
        {
            IsShowingErrorMessage = true;
        }

        /// <summary>Opens a project by region and id; null when the service does not have it or cannot be reached.</summary>
        public static CloudDocProject OpenPnIdProject(string regionId, string projectId, bool showError = true)
        {
            try
            {
                ProjectData data = CloudDocumentService.GetProject(regionId, projectId);
                return data == null ? null : new CloudDocProject { Id = data.Id, Name = data.Name, Region = data.Region ?? regionId };
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
