/*
 * Shows the document's current site place name and offers two exits: changing the location or
 * going on to upload the model. Change posts Revit's Location command when Revit allows it and
 * closes with DialogResult false, so the posted command runs once the current API call has
 * returned. Upload closes with true, and settings are saved whenever the dialog closes.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Autodesk.UI.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace EnergyAnalysis.Dialogs
{
    /// <summary>
    /// Interaction logic for ProjectLocation.xaml
    /// </summary>
    public partial class ProjectLocation : ChildWindow
    {
        Document m_doc = null;
        public ProjectLocation(Document doc)
        {
            InitializeComponent();
            Autodesk.Revit.UI.UIApplication uiApp = new Autodesk.Revit.UI.UIApplication(doc.Application);
            this.SetParent(uiApp.MainWindowHandle);
            m_doc = doc;
            Location.Text = doc.SiteLocation.PlaceName;
        }

        private void ChangeLocation_Click(object sender, RoutedEventArgs e)
        {
            UIApplication uiApp = new UIApplication(m_doc.Application);
            PostableCommand command = PostableCommand.Location;
            RevitCommandId cmdId = RevitCommandId.LookupPostableCommandId(command);
            // If the command can't be posted, the dialog still closes with false, so the caller
            // sees the same result either way.
            if (uiApp.CanPostCommand(cmdId))
            {
                uiApp.PostCommand(cmdId);
            }
            this.DialogResult = false;
            this.Close();
        }

        private void UploadModel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void Dialog_Closing(object sender, CancelEventArgs e)
        {
            EnergyAnalysis.Properties.Settings.Default.Save();
        }
    }
}
