/*
 * Code-behind for the main window. On close it shuts down the IdSdk that MainWindowViewModel
 * started and writes out the log. Its hyperlink opens the help page named in the resources.
 */
using System;
using System.Windows;
using System.Windows.Navigation;
using EnvironmentSwitcher.Helpers;
using EnvironmentSwitcher.Properties;

namespace EnvironmentSwitcher
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        private readonly OutputFileAppender _outputFileAppender;

        public MainWindow()
        {
            InitializeComponent();
            Closed += MainWindow_Closed;
            _outputFileAppender = OutputFileAppender.Instance;
        }

        private void MainWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                var result = EnvironmentSwitcherCLR.IdSdkCSharp.IdSdkDeInit();
                _outputFileAppender.Append(string.Format("{0} - result='{1}'", "IdSdkDeInit", result));
            }
            catch (Exception ex)
            {
                _outputFileAppender.Append("IdSdkInit - " + ex.Message + " - " + ex.StackTrace);
            }
            finally
            {
                // Flush runs in finally, so the log lines gathered during the session are written
                // whether or not IdSdkDeInit throws.
                _outputFileAppender.Flush();
            }
        }

        private void Hyperlink_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The link's own target in e.Uri is not used; the address comes from the localized
            // resources.
            var url = EnvironmentSwitcher.Properties.Resources.HelpPageUrl;
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url));
            e.Handled = true;
        }
    }
}
