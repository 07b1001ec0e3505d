using System.Collections.Generic;
using Autodesk.Revit.UI;

namespace TwinmotionForRevit
{
    /// <summary>
    /// A class for creating TaskDialog
    /// </summary>
    public class TwinmotionTaskDialog
    {
        /// <summary>
        /// Title is the one field that has a default, so map entries that do not set it still get
        /// the shared dialog title.
        /// </summary>
        public string Title = TwinmotionResource.DialogTitle;
        public string MainInstruction;
        public string MainContent;
        public string CommandLinkMainContent;
        public string CommandLinkSupportContent;
        public string CommandLinkURL;
        public TaskDialogCommonButtons CommonButtons;
        public TaskDialogResult DefaultButton;
        public string FooterText;
    }

    /// <summary>
    /// A class that contains all TaskDialogs
    /// </summary>
    public class TwinmotionTaskDialogs
    {
        /// <summary>
        /// All TaskDialog
        /// </summary>
        private static Dictionary<string, TwinmotionTaskDialog> TwinmotionTaskDialogMap = new Dictionary<string, TwinmotionTaskDialog>
        {
            {
                "TM",
                new TwinmotionTaskDialog
                {
                    MainInstruction = TwinmotionResource.DialogMainInstruction_TM,
                    MainContent = TwinmotionResource.DialogMainContent_TM,
                    CommandLinkMainContent = TwinmotionResource.DialogCommandLinkText_TM,
                    CommandLinkURL = DialogCommandLink_TM,
                    CommonButtons = TaskDialogCommonButtons.Close,
                    DefaultButton = TaskDialogResult.Close,
                    FooterText = TwinmotionResource.DialogFooterText_TM
                }
            },
            {
                "DS",
                new TwinmotionTaskDialog
                {
                    MainInstruction = TwinmotionResource.DialogMainInstruction_DS,
                    MainContent = TwinmotionResource.DialogMainContent_DS,
                    CommandLinkMainContent = TwinmotionResource.DialogCommandLinkText_DS,
                    CommandLinkSupportContent = TwinmotionResource.DialogCommandLinkSupportingContent_DS,
                    CommandLinkURL = DialogCommandLink_DS,
                    CommonButtons = TaskDialogCommonButtons.Cancel,
                    DefaultButton = TaskDialogResult.Cancel,
                    FooterText = TwinmotionResource.DialogFooterText_DS
                }
            }
        };

        /// <summary>
        /// The HelpResourceId is to always show the Help button next to the Close button.
        /// </summary>
        public const string HelpResourceId = "ID_TWINMOTION_HELP";
        
        /// <summary>
        /// The URL link if the user is not connected to Twinmotion
        /// </summary>
        public const string DialogCommandLink_TM = "https://manage.vendor.example/products";
        
        /// <summary>
        /// The URL link if the user is not connected to the Twinmotion direct link plugin
        /// </summary>
        public const string DialogCommandLink_DS = "https://www.twinmotion.com/plugins/revit";
        
        /// <summary>
        /// Create, configure to show a Dialog Box from it's map thanks to component ID (TM or DS).
        /// Redirect the user to the corresponding web page depending if the user clicks on it.
        /// </summary>
        private static void ShowTaskDialog(string componentName)
        {
            // componentName must be "TM" or "DS"; any other key makes the dictionary indexer throw
            // KeyNotFoundException.
            TaskDialog dialog = new TaskDialog(TwinmotionTaskDialogMap[componentName].Title);
            dialog.MainInstruction = TwinmotionTaskDialogMap[componentName].MainInstruction;
            dialog.MainContent = TwinmotionTaskDialogMap[componentName].MainContent;
            // Turning off the prefix keeps the dialog title exactly as it is written in the
            // resource.
            dialog.TitleAutoPrefix = false;
            dialog.CommonButtons = TwinmotionTaskDialogMap[componentName].CommonButtons;
            dialog.DefaultButton = TwinmotionTaskDialogMap[componentName].DefaultButton;

            // Some links don't have supporting content
            if (string.IsNullOrEmpty(TwinmotionTaskDialogMap[componentName].CommandLinkSupportContent))
            {
                // The "TM" entry never sets supporting content, so it takes this single-text
                // overload.
                dialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, TwinmotionTaskDialogMap[componentName].CommandLinkMainContent);
            }
            else
            {
                // The "DS" entry sets supporting content, which is shown under the link text.
                dialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, TwinmotionTaskDialogMap[componentName].CommandLinkMainContent, TwinmotionTaskDialogMap[componentName].CommandLinkSupportContent);
            }

            // With this footer we can open get to the help page
            dialog.FooterText = $"<a href=\"#\">{TwinmotionTaskDialogMap[componentName].FooterText}</a>";
            // With this id the Help button will appear next to the Close button
            dialog.Id = HelpResourceId;

            // Get the result 
            TaskDialogResult result = dialog.Show();
            // Only clicking the command link opens the web page; Close, Cancel or the help footer
            // leave the browser alone.
            if (result == TaskDialogResult.CommandLink1)
            { System.Diagnostics.Process.Start(TwinmotionTaskDialogMap[componentName].CommandLinkURL); }
        }

        /// <summary>
        /// Create, configure to show a Dialog when Twinmotion seems not to be installed.
        /// </summary>
        public static void ShowTwinmotionIsNotInstalled()
        {
            // Shown when no compatible Twinmotion executable was found in the registry.
            ShowTaskDialog("TM");
        }

        /// <summary>
        /// Create, configure to show a Dialog when Datasmith Exporter seems not to be installed.
        /// </summary>
        public static void ShowDatasmithIsNotInstalled()
        {
            // Shown when the Twinmotion direct-link open command is not registered in Revit.
            ShowTaskDialog("DS");
        }
    }
}
