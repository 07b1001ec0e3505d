/*
 * Shows a first-run introduction parented to the Revit main window, with three step images loaded
 * from the add-in's own folder, a help button, a "don't show this" checkbox and an upload button.
 * Ticking the checkbox sets the FirstExperience setting to false, and unticking sets it back to
 * true. That change is written only when the dialog closes, because the Closing handler is what
 * saves the settings. Upload closes with DialogResult true, so the caller can tell it apart from a
 * plain close.
 */
using EnergyAnalysis.Helpers;
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace EnergyAnalysis.Dialogs
{
    /// <summary>
    /// Interaction logic for FirstExperienceDialog.xaml
    /// </summary>
    public partial class InsightFirstExperienceDialog : Autodesk.UI.Windows.ChildWindow
    {
        /// <summary>
        /// Full paths of the three step images, where index 0 to 2 holds steps 1 to 3. They are
        /// filled in the constructor before any Image_Loaded handler reads them.
        /// </summary>
        string[] imageSteps = new string[3];

        public InsightFirstExperienceDialog(Autodesk.Revit.DB.Document doc)
        {
            InitializeComponent();
            Autodesk.Revit.UI.UIApplication uiApp = new Autodesk.Revit.UI.UIApplication(doc.Application);
            this.SetParent(uiApp.MainWindowHandle);
            // Each path joins the executing assembly's directory with a file name, so the images
            // are looked up beside the add-in DLL rather than in Revit's folder.
            imageSteps[0] = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "insightX_step_upload.png");
            imageSteps[1] = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "insightX_step_wait.png");
            imageSteps[2] = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "insightX_step_view.png");
        }

        private void OnHelpClick(object sender, RoutedEventArgs e)
        {
            OnContextHelp();
        }

        protected override bool OnContextHelp()
        {
            // Opens the CHM help topic with the given key; the Help button routes here as well.
            Autodesk.Revit.UI.ContextualHelp help = new Autodesk.Revit.UI.ContextualHelp(Autodesk.Revit.UI.ContextualHelpType.ChmFile, "HDialog_InsightXTechPreview");
            help.Launch();
            return true;
        }

        private void CheckBox_DontShowThis_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            EnergyAnalysis.Properties.Settings.Default.FirstExperience = false;
        }

        private void CheckBox_DontShowThis_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            EnergyAnalysis.Properties.Settings.Default.FirstExperience = true;
        }

        private void UploadModel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Each of the three handlers ignores a sender that is not an Image and maps step N to
        /// imageSteps[N-1].
        /// </summary>
        private void Image_Loaded_Step1(object sender, RoutedEventArgs e)
        {
            Image image = sender as Image;

            if (image != null)
            {
                var picture = new System.Windows.Media.Imaging.BitmapImage(new Uri(imageSteps[0]));
                image.Source = picture;
            }
        }

        private void Image_Loaded_Step2(object sender, RoutedEventArgs e)
        {
            Image image = sender as Image;

            if (image != null)
            {
                var picture = new System.Windows.Media.Imaging.BitmapImage(new Uri(imageSteps[1]));
                image.Source = picture;
            }
        }

        private void Image_Loaded_Step3(object sender, RoutedEventArgs e)
        {
            Image image = sender as Image;

            if (image != null)
            {
                var picture = new System.Windows.Media.Imaging.BitmapImage(new Uri(imageSteps[2]));
                image.Source = picture;
            }
        }

        private void Dialog_Closing(object sender, CancelEventArgs e)
        {
            EnergyAnalysis.Properties.Settings.Default.Save();
        }
    }
}
