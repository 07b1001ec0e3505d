namespace Autodesk.CoordinationModelUI.LinksManagement
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;
    using Autodesk.UI.Windows;
    using CefSharp;
    using Autodesk.CoordinationModelDB;

    /// <summary>
    /// Interaction logic for BIM360ModelBrowser.xaml
    /// </summary>
    public partial class BIM360ModelBrowser : ChildWindow
    {
        /// <summary>
        /// Constructs a new instance of the Cef navigation window.
        /// </summary>
        public BIM360ModelBrowser()
        {
            this.Name = "BIM360ModelBrowser";
            this.Title = "BIM360 Model Browser";
            // The title set before InitializeComponent is overwritten below by the localized
            // resource string.
            InitializeComponent();

            // Add the context menu (including the debug menu) handler
            browser.MenuHandler = new MenuHandler();

            Title = Autodesk.CoordinationModelUI.Properties.Resources.String_ExternalDataBrowserTitle;
        }

        /// <summary>
        /// Show the current page.
        /// </summary>
        /// <param name="interop">The interop object.</param>
        public void Show(BIM360ModelBrowserInterop interop)
        {
            try
            {
                // Load user configurations
                ConfigurationHelper.Instance.Initialize();

                String url = ConfigurationHelper.Instance.PagePath;

                // Enable Local resource loading
                // http://stackoverflow.com/questions/24921622/cefsharp-how-to-configure-file-access-from-file-urls
                BrowserSettings browserSettings = new BrowserSettings();
                // The page is loaded from a file path, so file URLs need access to other files and
                // origins for its scripts and resources.
                browserSettings.UniversalAccessFromFileUrls = CefState.Enabled;
                browserSettings.FileAccessFromFileUrls = CefState.Enabled;

                // Enable to resize using the browser handle
                browserSettings.TextAreaResize = CefState.Enabled;
                browser.BrowserSettings = browserSettings;

                // Settings must be assigned before the address so the first navigation uses them.
                browser.Address = url;

                // Enable Legacy binding, so V8 code will have Revit object already bound.
                // For more info : http://cefsharp.github.io/api/65.0.0/html/T_CefSharp_JavascriptBinding_BindingOptions.htm
                browser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;
                // Create the interoperability object and register it
                // http://cefsharp.github.io/api/65.0.0/html/E_CefSharp_IJavascriptObjectRepository_ResolveObject.htm
                // You can register an unlimited number of .Net Objects, but ideally you should register only a single root object and use
                // properties on that object to access other objects.
                // https://github.com/cefsharp/CefSharp/issues/1302
                browser.JavascriptObjectRepository.ResolveObject += (s, e) =>
                {
                    // Register it only for the luigi legacy object
                    if (e.ObjectName != "Legacy")
                    {
                        // Only the request for the "Legacy" object registers the interop; all
                        // other names are ignored.
                        return;
                    }

                    // and the current interop object
                    e.ObjectRepository.Register("HostApp", interop, true);
                };

                // Parenting to the host process main window keeps the modal dialog on top of the
                // application.
                SetParent(Process.GetCurrentProcess().MainWindowHandle);
                ShowDialog();
            }
            catch (Exception e)
            {
                // Failures are only written to the console, so the caller sees a dialog that
                // closed without a selection.
                Console.WriteLine("BIM360ModelBrowserUI :" + e.Message);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (Key.Escape == e.Key)
            {
                // Escape closes the dialog directly, bypassing OnCancel, so no ViewData is set.
                Close();
            }
        }
    }
}
