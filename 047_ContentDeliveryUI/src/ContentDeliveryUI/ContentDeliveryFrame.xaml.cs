using CefSharp;
using CefSharp.Wpf;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace ContentDeliveryUI
{
    /// <summary>
    /// Interaction logic for ContentDeliveryFrame.xaml
    /// </summary>
    public partial class ContentDeliveryFrame : Page
    {
        /// <summary>
        /// Pane page that always loads resource/index.html next to the assembly. It has no request
        /// or download handlers, and HostApp's window calls do nothing unless a dialog is open.
        /// </summary>
        public ContentDeliveryFrame()
        {
            InitializeComponent();

            // Restore old binding support.
            BrowserView.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;

            // The ChromiumWebBrowser instance will automatically register the ContentDelivery before the underlying
            // browser has been initialized. Once that has happened you can still use JavascriptObjectRepository.Register
            // to register individual objects, however they are unlikely to be bound so you won't be able to access
            // them until after they are bound.

            BrowserView.JavascriptObjectRepository.ResolveObject += (sender, e) =>
            {
                if (e.ObjectName == "Legacy")
                {
                    // Exposes the same HostApp singleton that the dialog uses, so both pages share
                    // its state.
                    e.ObjectRepository.Register("HostApp", ContentDelivery.HostApp.Instance, true);
                }
            };

            // override menu and key down handling
            RegisterBrowserHandlers();

            BrowserView.Address = GetHomePageUrl();
            BrowserView.BrowserSettings = new BrowserSettings(false)
            {
                UniversalAccessFromFileUrls = CefState.Enabled
            };
        }

        string GetHomePageUrl()
        {
            DirectoryInfo appDirectory = Directory.GetParent(Assembly.GetExecutingAssembly().Location);
            // Resolved from the executing assembly's location, not from the working directory.
            return Path.Combine(appDirectory.FullName, "resource", "index.html");
        }

        /// <summary>
        /// This method will override the standard system context menu
        /// </summary>
        private void RegisterBrowserHandlers()
        {
            BrowserView.MenuHandler = new CEFRevitUtils.CEFHandlers.MenuHandler();
            BrowserView.KeyboardHandler = new CEFRevitUtils.CEFHandlers.KeyboardHandler();
        }
    }
}
