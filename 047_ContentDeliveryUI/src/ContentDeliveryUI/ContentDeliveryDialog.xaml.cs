/*
 * Hosts the content web page in a Revit child window and passes its result back to the command
 * handler. The constructor exposes HostApp to the page's script, installs menu, keyboard, request
 * and download handlers, and then sets the browser address from a debug mode, an ini setting or
 * the HomePage value. Browser downloads go into one folder that is created on first use and read
 * after the window closes, while ContentData and ExecuteLoad are set by HostApp callbacks. After
 * the first load failure, the browser switches to a bundled error page.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using CefSharp;
using CefSharp.Event;
using CEFRevitUtils.CEFHandlers;
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace ContentDeliveryUI
{
    /// <summary>
    /// Interaction logic for ContentDeliveryDialog.xaml
    /// </summary>
    public partial class ContentDeliveryDialog : Autodesk.UI.Windows.ChildWindow
    {
        /// <summary>
        /// Set by HostApp.OnLoad and read by LoadCloudExecuted after ShowDialog returns.
        /// </summary>
        public string ContentData { get; set; }
        /// <summary>
        /// Null until the first download and reset to null by ClearDownloadFolder.
        /// </summary>
        public string DownloadFolder { get; private set; }
        public bool ExecuteLoad { get; set; }
        /// <summary>
        /// Folder of this assembly. GetHomePageUrl and the error page paths depend on it, so it
        /// must be set before the address is assigned.
        /// </summary>
        string basePath = "";

        public ContentDeliveryDialog(UIApplication app)
        {
            SetParent(app.MainWindowHandle);

            InitializeComponent();
            Title = ContentDelivery.Resources.ResourceMain.ContentBrowserWindowTitle;
            ExecuteLoad = false;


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
                    // The binding is registered only when the page requests the "Legacy" object;
                    // page script then reaches HostApp methods under that name.
                    e.ObjectRepository.Register("HostApp", ContentDelivery.HostApp.Instance, true);
                }
            };
            // override menu and key down handling
            RegisterBrowserHandlers();
            BrowserView.LoadingStateChanged += OnLoadingStateChanged;

            BrowserView.BrowserSettings = new BrowserSettings(false)
            {
                UniversalAccessFromFileUrls = CefState.Enabled
            };

            BrowserView.LoadError += OnLoadError;
            // OnWindowClosed is attached to Closing, so cleanup runs while the window is closing,
            // whatever closed it.
            Closing += OnWindowClosed;
            basePath = Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName;
            // Assigned last so that handlers, settings and basePath are all in place before the
            // first navigation.
            BrowserView.Address = GetHomePageUrl();

        }

        /// <summary>
        /// Chooses the address in this order: the bundled index.html in the debug mode, then a
        /// non-empty LAFURL ini value, otherwise HomePage, the environment id and index.html joined
        /// with "/". For example, a home page "h" gives "h/" followed by the id and "/index.html".
        /// </summary>
        private string GetHomePageUrl()
        {
            if (Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet("ContentService_StartFromDisk"))
            {
                return Path.Combine(basePath, "resource", "index.html");
            }

            string lafURl = Autodesk.Revit.ApplicationServices.Application.GetIniVarString("LoadAutodeskFamily", "LAFURL");
            if (lafURl.Length > 0)
            {
                return lafURl;
            }
            // If LAFURL isn't set in Revit.ini, insert the environment ID between the home page and 'index.html'
            string sfdcId = "eed4ee222f";
            string homePage = ContentDelivery.HostApp.Instance.HomePage;
            // HomePage is still empty if the startup fetch has not finished or returned nothing.
            if (string.IsNullOrEmpty(homePage))
            {
                ContentDelivery.HostApp.Instance.LogJournalComment("LoadAutodeskFamily: Home Page Link extraction failed..using hardcoded link");
                homePage = "https://family-content.example";
            }
            string[] url = { homePage, sfdcId, @"index.html" };
            return String.Join("/", url);
        }
        private void OnLoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            if (Dispatcher == null)
                return;

            // The event is raised off the window thread, so the check runs through the Dispatcher.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // if first detection, no point to continue checking
                if (errorAlreadyDetected) return;

                // only interested in finished loads
                if (e.IsLoading || e.Browser == null || e.Browser.IsDisposed) return;

                IFrame frame = e.Browser.MainFrame;
                if (frame == null || frame.IsDisposed) return;

                // A URL containing chrome-error means the browser showed its own error page, which
                // is then replaced by the bundled one.
                if (frame.Url.Contains("chrome-error"))
                {
                    errorAlreadyDetected = true;
                    string errorPageUrl = Path.Combine(basePath, "resource", "err", "index.html");

                    BrowserView.Load(errorPageUrl);
                }
            }), null);
        }

        /// <summary>
        /// Shared with OnLoadError, so whichever detects a failure first loads the error page and
        /// later notifications are ignored, including any from the error page itself.
        /// </summary>
        bool errorAlreadyDetected = false;

        private void OnLoadError(object sender, LoadErrorEventArgs e)
        {
            // None and Aborted are not treated as failures.
            if (e.ErrorCode == CefErrorCode.None || e.ErrorCode == CefErrorCode.Aborted || errorAlreadyDetected)
                return;

            errorAlreadyDetected = true;
            string errorPageUrl = Path.Combine(basePath, "resource", "err", "index.html");

            // update already displayed info
            BrowserView.Load(errorPageUrl);
        }
        private void RegisterBrowserHandlers()
        {
            // inject our context menu handler and keyboard handler
            BrowserView.MenuHandler = new CEFRevitUtils.CEFHandlers.MenuHandler();
            BrowserView.KeyboardHandler = new CEFRevitUtils.CEFHandlers.KeyboardHandler();

            // inject our request handler to allow requests to load media assets from the home page network and current drive
            var ApplicationAssemblyFile = @System.Uri.UnescapeDataString(new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).Path);
            var ApplicationAssemblyFolder = new System.Uri(System.IO.Path.GetDirectoryName(ApplicationAssemblyFile)).AbsoluteUri;

            var reqh = new CEFRevitUtils.CEFHandlers.RequestHandler();
            // In the from-disk debug mode only the assembly folder is added; otherwise the home
            // page URL is added as well.
            if (Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet("ContentService_StartFromDisk"))
            {
                reqh.addResourceFolderUri(ApplicationAssemblyFolder);
            }
            else
            {
                reqh.addResourceFolderUri(GetHomePageUrl());
                reqh.addResourceFolderUri(ApplicationAssemblyFolder);
            }

            BrowserView.RequestHandler = reqh;

            var downloadHandler = new CEFRevitUtils.CEFHandlers.DownloadHandler();

            downloadHandler.OnDownloadUpdatedFired += (sender, downloadItem) =>
            {

                // Intermediate progress updates are ignored; the page is notified once, when the
                // item completes.
                if (!downloadItem.IsComplete)
                {
                    return;
                }

                // Tell the JS we are finished.
                const string script = @"document.dispatchEvent(new CustomEvent('download_complete', { detail: 'add_fam_name_here' }));";

                // The event detail is the same literal text for every download.
                BrowserView.EvaluateScriptAsync(script);
            };

            // Use the base function to generate the download folder for each webpage's content.
            downloadHandler.GetOrCreateDownloadFolder = () =>
            {
                // One folder is created for each dialog and reused for every download, so several
                // downloads end up together and LoadCloudExecuted loads them all.
                if (DownloadFolder == null)
                {
                    DownloadFolder = ContentDeliveryBase.Loader.GenerateDownloadFolderName();
                    System.IO.Directory.CreateDirectory(DownloadFolder);
                }

                return DownloadFolder;
            };
            BrowserView.DownloadHandler = downloadHandler;
        }

        public void ClearDownloadFolder()
        {
            if (DownloadFolder == null)
            {
                return;
            }

            ContentDeliveryBase.Loader.DeleteDownloadedContent(DownloadFolder);
            // Resetting to null makes the next download create a new folder.
            DownloadFolder = null;
        }

        private void OnWindowClosed(object sender, EventArgs e)
        {
            ContentDelivery.Properties.Settings.Default.Save();
            // Clearing the shared reference makes later page callbacks return early instead of
            // touching a closed window.
            ContentDelivery.HostApp.Instance.setMainWindow(null);
        }


        protected override bool OnContextHelp()
        {
            // Returning true marks context help as handled by the help topic launched here.
            LaunchHelp();
            return true;
        }
        public void LaunchHelp()
        {
            ContextualHelp help = new ContextualHelp(ContextualHelpType.Url, "HID_FAMILY_LOAD_CLOUD_DLG");
            help.Launch();
        }

        void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Closing with Escape leaves ExecuteLoad false, so nothing is downloaded or loaded
                // afterwards.
                this.Close();
            }
        }

    }
}
