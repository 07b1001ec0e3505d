/*
 * Provides the WPF page shown in the Changes dockable pane: a CefSharp browser that loads the
 * configured model-changes page and exposes an ExternalModelChangesBrowserInterop object to the
 * page's script. The page also sets the pane's initial layout. Its public methods pass selection,
 * changes, document state and loading updates to that interop object, and DockablePaneHelper calls
 * them through the page's dispatcher.
 */
using System.Windows.Controls;
using CefSharp;
using Autodesk.Revit.UI;
using CefSharp.Wpf;
using System;
using Autodesk.LightboxDB;

namespace Autodesk.LightboxUI
{
    /// <summary>
    /// Interaction logic for ExternalModelChangesPanePage.xaml
    /// </summary>
    public partial class ExternalModelChangesPanePage : Page, IDockablePaneProvider
    {
        public ExternalModelChangesBrowserInterop HostApp { get; set; }
        private string _changesPage = string.Empty;

        public ExternalModelChangesPanePage()
        {
            InitializeComponent();
            // Replaces the browser's context menu handling, so the default menu items are cleared.
            browser.MenuHandler = new MenuHandler();
            try
            {
                // Configuration is initialised before its page path is read; if anything here
                // throws, the message goes to the console and the browser gets no address.
                ConfigurationHelper.Instance.Initialize();
                _changesPage = ConfigurationHelper.Instance.ModelChangesPagePath;
                // Access from file URLs is enabled so that a page loaded from disk can load other
                // local files.
                BrowserSettings browserSettings = new BrowserSettings()
                {
                    UniversalAccessFromFileUrls = CefState.Enabled,
                    FileAccessFromFileUrls = CefState.Enabled,
                    TextAreaResize = CefState.Enabled
                };

                browser.BrowserSettings = browserSettings;
                browser.Address = _changesPage;

                //we need to get resources for the browser at creation...
                string language = "en";
                //Browser interop object...
                HostApp = new ExternalModelChangesBrowserInterop(language);

                // Legacy binding lets the page ask for the object by name; when the name Legacy is
                // resolved, the interop object is registered as HostApp with asynchronous methods.
                browser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;
                browser.JavascriptObjectRepository.ResolveObject += (sender, e) =>
                {
                    if (e.ObjectName == "Legacy")
                    {
                        e.ObjectRepository.Register("HostApp", HostApp, isAsync: true, options: null);
                    }
                };
            }
            catch (Exception ex)
            {
                Console.WriteLine("ModelChangesBrowserUI :" + ex.Message);
            }
        }

        ~ExternalModelChangesPanePage()
        {
        }

        public void SetupDockablePane(DockablePaneProviderData data)
        {
            data.FrameworkElement = this as System.Windows.FrameworkElement;
            data.InitialState = new DockablePaneState();
            data.InitialState.DockPosition = DockPosition.Right;
            data.InitialState.MinimumWidth = 300;
            // The pane starts docked on the right, at least 300 units wide, and hidden until it is
            // shown.
            data.VisibleByDefault = false;
        }

        public void SelectionChanged(JSExternalModelElementData param)
        {
            HostApp.SelectionChanged(param);
        }

        public void ChangesDataUpdated(JSExternalModelChangesData param)
        {
            HostApp.ChangesDataUpdated(param);
        }

        public void DocDataUpdated(JSRevitDocState param)
        {
            HostApp.DocDataUpdated(param);
        }

        public void ShowDuringCheckForChanges(bool show)
        {
            HostApp.ShowLoading(show);
        }

    }
}
