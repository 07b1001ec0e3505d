/*
 * Takes over a Revit command so that it loads families from a web content service. At startup it
 * fills the shared HostApp with language, categories, product and build data, connects analytics
 * and binds its own handlers to the command. When the command runs, it checks sign-in and
 * subscription, then shows a browser dialog whose page calls back through HostApp. After the
 * dialog closes, the dialog's flags decide whether one item is downloaded and loaded or a folder
 * of downloaded families is loaded, and the downloaded files are deleted afterwards. HostApp is
 * the single object that holds the data the page reads and the reference to the open dialog that
 * its callbacks close.
 */
using Autodesk.ADPDesktopSDK;
using Autodesk.Revit;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using CEFRevitUtils.APIHandlers;
using ContentDeliveryUI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows;

namespace ContentDelivery
{
    /// <summary>
    /// Supplies a ContentDeliveryFrame page as the content of the dockable pane that OnStartup
    /// registers only in a debug mode.
    /// </summary>
    class PaneProvider : IDockablePaneProvider
    {
        // required method for IDockablePaneProvider
        public void SetupDockablePane(DockablePaneProviderData data)
        {
            ContentDeliveryFrame frame = new ContentDeliveryFrame();
            data.FrameworkElement = frame as System.Windows.FrameworkElement;
        }
    }

    class ContentDeliveryApplication : IExternalApplication
    {
        UIControlledApplication m_uiApp = null;
        /// <summary>
        /// Fixed identifier under which the dockable pane is registered; it must stay the same
        /// across sessions for the pane to be found again.
        /// </summary>
        DockablePaneId m_PaneId = new DockablePaneId(new Guid("{8E0858A8-D479-4816-A713-E3AF244C3E4F}"));


        public Result OnStartup(UIControlledApplication uiApp)
        {
            m_uiApp = uiApp;

            // Register the dockable pane in debug mode
            if (Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet("ContentServiceON"))
            {
                PaneProvider pp = new PaneProvider();
                m_uiApp.RegisterDockablePane(m_PaneId, ContentDelivery.Resources.ResourceMain.ContentBrowserWindowTitle, pp);
            }

            // HostApp setup and the command binding happen only when the ribbon button exists and
            // is enabled; if not, none of the handlers below are attached.
            if (CheckandUpdateButtonVisiblity("ID_FAMILY_LOAD_CLOUD"))
            {
                // The page reads these values back through GetLanguage and GetCategories.
                HostApp.Instance.Language = CEFRevitUtils.LocaleHelper.convertLanguage(m_uiApp.ControlledApplication.Language.ToString());
                HostApp.Instance.Categories = CEFRevitUtils.LocaleHelper.GetCategories();

                // Enum.GetName returns the member name of the product value, or null if the value
                // has no named member.
                HostApp.Instance.ProductType = Enum.GetName(typeof(ProductType), m_uiApp.ControlledApplication.Product);
                HostApp.Instance.VersionBuild = m_uiApp.ControlledApplication.VersionBuild;

                // Must run before any collectADPData call; without it every analytics call from
                // the dialog is dropped.
                ContentDeliveryAnalytics.Instance.setApplication(m_uiApp);

                ExternalEventsManager.Instance.RegisterHandlers();

                RevitCommandId commandId = RevitCommandId.LookupCommandId("ID_FAMILY_LOAD_CLOUD");
                if (null != commandId)
                {
                    // The binding routes the command to the three handlers attached below.
                    AddInCommandBinding binding = m_uiApp.CreateAddInCommandBinding(commandId);

                    binding.BeforeExecuted += new EventHandler<BeforeExecutedEventArgs>(FamilyLoadCloudCommand_BeforeExecuted);
                    binding.CanExecute += new EventHandler<CanExecuteEventArgs>(LoadCloudCanExecute);
                    binding.Executed += new EventHandler<ExecutedEventArgs>(LoadCloudExecuted);
                }
                else
                {
                    // Without a command id there is no binding, so invoking the command does not
                    // reach LoadCloudExecuted.
                    HostApp.Instance.LogJournalComment("LoadAutodeskFamily: Could not bind ID_FAMILY_LOAD_CLOUD");
                }
            }

            // The home page origin is fetched on a worker thread so startup does not wait for it.
            // If the dialog opens before this finishes, GetHomePageUrl sees an empty HomePage and
            // uses its fallback address.
            Task.Run(() =>
            {
                HostApp.Instance.HomePage = CloudSettingsClient.SettingsClientWrapper.GetLafOrigin();
            });

            return Result.Succeeded;
        }

        /// <summary>
        /// Returns true only when the button is found and enabled, and in that case turns off
        /// HideIfDisabled if the button's Tag is a control helper. It returns false with a journal
        /// entry when the button is missing, and false without logging when the button is disabled.
        /// </summary>
        bool CheckandUpdateButtonVisiblity(string cmdId, bool searchActiveTabOnly = false)
        {
            Autodesk.Windows.RibbonButton checkButton = Autodesk.Windows.ComponentManager.Ribbon.FindItem(cmdId, searchActiveTabOnly) as Autodesk.Windows.RibbonButton;
            if (checkButton != null)
            {
                if (checkButton.IsEnabled)
                {
                    // Recommended Place to tweak Hide Setting...
                    var controlHelper = checkButton.Tag as UIFramework.ControlHelperExtension;
                    if (controlHelper != null) { controlHelper.HideIfDisabled = false; }
                }
                else return false;
            }
            else
            {
                HostApp.Instance.LogJournalComment($"LoadAutodeskFamily: Could not find button{cmdId}");
                return false;
            }

            return true;
        }
        private void FamilyLoadCloudCommand_BeforeExecuted(object sender, BeforeExecutedEventArgs e)
        {
            e.UsingCommandData = false;
        }

        /// <summary>
        /// Runs each time the bound command executes: it handles sign-in, then shows either the
        /// non-subscriber window or the content dialog, and after the dialog closes it starts the
        /// load that the page asked for.
        /// </summary>
        void LoadCloudExecuted(object sender, ExecutedEventArgs e)
        {
            // We've seen situations where SSO silent login fails on startup, and we aren't 
            // properly showing the SSO login window after that. Force a modal login immediately here to handle the users that will need to sign in.
            // Running this silently will not de-authorization users who are already signed-in and only responds to SetScreenMode(1) if the login window has been opened before silently.
            // This change centralizes the auth handling so Settings and ContentDelivery only need to read and use the state, if any
            if (!CEFRevitUtils.AuthWorkflows.HandleSSOForCloudWorkflow())
            {
                // If sign-in handling reports failure, no window is shown and nothing is loaded.
                return;
            }

            // The non-subscriber window is shown only when all three checks are false; any one of
            // them being true leads to the content dialog instead.
            if (!Autodesk.Revit.ApplicationServices.Application.IsOnSubscription() && !UIFrameworkServices.VisibleFilterService.usingSkedpk39x2JDkngdnfll() && !Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet("SkipSubscriptionCheckInAddins"))
            {
                UIApplication uiApp = sender as UIApplication;
                // The UIApplication is needed for the main window handle that parents the
                // non-subscriber window.
                if (uiApp == null)
                {
                    HostApp.Instance.LogJournalComment("LoadAutodeskFamily: Invalid application pointer");
                    return;
                }
                CEFRevitUtils.NotASubscriberInfo notASubscriber = new CEFRevitUtils.NotASubscriberInfo()
                {
                    Title = ContentDelivery.Resources.ResourceMain.ContentBrowserWindowTitle,
                    SubscriptionContent = ContentDelivery.Resources.ResourceMain.ContentBrowserSubscriptionContent,
                    SubscriptionMessage = ContentDelivery.Resources.ResourceMain.ContentBrowserSubscriptionMessage,
                    HelpText = ContentDelivery.Resources.ResourceMain.ContentBrowserHelp,
                    HelpLink = "HID_REVIT_CONTENT_DOWNLOAD",
                    IsContextualHelp = true
                };
                CEFRevitUtils.NotASubscriberWindow notSubscriberWindow = new CEFRevitUtils.NotASubscriberWindow(uiApp.MainWindowHandle, notASubscriber);
                notSubscriberWindow.ShowDialog();

            }
            else
            {
                UIApplication uiApp = sender as UIApplication;
                ContentDeliveryDialog window = new ContentDeliveryDialog(uiApp);
                // Registers the dialog so HostApp callbacks from the page can set its flags and
                // close it; OnWindowClosed clears the reference again.
                HostApp.Instance.setMainWindow(window);
                // Unix time in milliseconds, which the page reads through GetStartupTime.
                HostApp.Instance.StartupTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

                // ShowDialog blocks until the window closes, so the flags read below are whatever
                // the HostApp callbacks set before closing.
                window.ShowDialog();

                if (window.ExecuteLoad)
                {
                    // A download folder takes precedence over ContentData: if the browser saved
                    // anything during this dialog, every family in that folder is loaded, even
                    // when ContentData was also set.
                    if (!string.IsNullOrEmpty(window.DownloadFolder))
                    {
                        loadAllFamilies(m_uiApp.ControlledApplication, e.ActiveDocument, window.DownloadFolder);
                    }
                    else if (!string.IsNullOrEmpty(window.ContentData))
                    {
                        downAndLoad(m_uiApp.ControlledApplication, e.ActiveDocument, window.ContentData);
                    }
                }
            }
        }

        /// <summary>
        /// Times only the download step, reports its time, error text and success as three
        /// attributes, then either shows a failure dialog and stops, or loads the downloaded family
        /// and deletes its directory.
        /// </summary>
        private void downAndLoad(ControlledApplication ctrlApp, Document document, string contentData)
        {
            // Stopwatch is used to time the download time, then collect the data as ADP
            Stopwatch sw = Stopwatch.StartNew();

            // Download the family
            string familyFilePath = "", errorDescription = "";
            bool result = ContentDeliveryBase.Loader.DownloadAllContent(ctrlApp, contentData, out familyFilePath, out errorDescription);
            // Stopped before analytics and loading, so the reported time covers the download
            // alone.
            sw.Stop();

            // Collect ADP data.
            Dictionary<string, string> attributes = new Dictionary<string, string>{
                {"FCS.Family.Download.Time", sw.ElapsedMilliseconds.ToString()},
                {"FCS.Family.Download.Description", errorDescription},
                {"FCS.Family.Download.Success", result.ToString()}
            };
            // Sent for both success and failure, so failed downloads are reported with their error
            // description.
            ContentDeliveryAnalytics.Instance.collectADPData(attributes);

            if (!result)
            {
                var dlg = new TaskDialog(ContentDelivery.Resources.ResourceMain.ContentBrowserWindowTitle);
                dlg.TitleAutoPrefix = false;
                dlg.MainContent = ContentDelivery.Resources.ResourceMain.ContentBrowserFailedDownload;
                dlg.Show();
                return;
            }

            // Load the family
            result = ContentDeliveryBase.Loader.LoadFamily(document, familyFilePath);
            // Deletes the whole directory that holds the downloaded file, not just the file.
            ContentDeliveryBase.Loader.DeleteDownloadedContent(Path.GetDirectoryName(familyFilePath));
        }

        private void loadAllFamilies(ControlledApplication ctrlApp, Document document, string downloadFolder)
        {
            // Loads the families that the browser saved into the dialog's download folder; the
            // folder is then removed.
            var loadna = ContentDeliveryBase.Loader.loadFamiliesInFolder(document, downloadFolder);

            ContentDeliveryBase.Loader.DeleteDownloadedContent(downloadFolder);


        }

        /// <summary>
        /// The command is disabled when no document is active; otherwise Family.CanLoadFamilies
        /// decides whether families can be loaded into it.
        /// </summary>
        void LoadCloudCanExecute(object sender, CanExecuteEventArgs e)
        {
            if (e.ActiveDocument == null)
            {
                e.CanExecute = false;
                return;
            }

            e.CanExecute = Family.CanLoadFamilies(e.ActiveDocument);
        }

        public Result OnShutdown(UIControlledApplication uiApp)
        {
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// Single shared object that the dialog registers with the page under the name HostApp, so its
    /// public methods are callable from script. It holds the startup data, the home page origin and
    /// the currently open dialog, which the page callbacks use to pass results back and close the
    /// window.
    /// </summary>
    public class HostApp
    {
        CEFRevitUtils.APIHandlers.ExternalEventsManager m_extEventsMgr;
        ContentDeliveryDialog m_mainWindow = null;
        private static HostApp _instance = null;
        private string m_appStorage = "";
        /// <summary>
        /// Stays -1 until LoadCloudExecuted opens the dialog.
        /// </summary>
        public long StartupTime { get; set; } = -1;
        private string m_homePage = "";
        /// <summary>
        /// HomePage is written by the startup worker thread and read on the UI thread, so both
        /// accessors take this lock.
        /// </summary>
        private object syncHome = new object();
        public string HomePage
        {
            get { lock(syncHome) { return m_homePage; } } 
            set { lock(syncHome) { m_homePage = value; } }
        }
        public string Language { get; set; }
        public string ProductType { get; set; }
        public string VersionBuild { get; set; }
        public string getRevitFeature() { return $"laf"; }
        public Dictionary<string, string> Categories { get; set; }
        public bool IsDebugModeEnabled(string debugModeName)
        {
            return Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet(debugModeName);
        }

        // Used to obtain the oauth token
        public string GetOAuth2Token()
        {
            AdWebServicesBase adwb = AdWebServicesBase.GetInstance();
            if (adwb == null)
            {
                throw new Exception("No AdWebServicesBase instance");
            }
            // We must have valid emp level creds to acquire an oauth token because it is tied to the access level of those credentials.
            // Expired credentials will result in an expired token.
            if (!adwb.IsLoggedIn() || adwb.IsLoginExpired())
            {
                if (!CEFRevitUtils.AuthWorkflows.HandleSSOForCloudWorkflow())
                {
                    throw new Exception("Login failure");
                }
            }

            string accessToken = adwb.GetOAuth2AccessToken();
            if (string.IsNullOrEmpty(accessToken))
            {
                throw new Exception("GetOAuth2Token failed");
            }
            return accessToken;
        }

        // Used to check whether the staging server is in use
        public bool IsUsingStagingServer()
        {
            // Reports false when no web services instance exists.
            bool stagingServer = false;
            AdWebServicesBase adwb = AdWebServicesBase.GetInstance();
            if (adwb != null)
            {
                return adwb.IsUsingStagingServer();
            }
            return stagingServer;
        }

        public bool IsNotificationPermanentlyDismissed()
        {
            string res = Autodesk.Revit.ApplicationServices.Application.ReadRevitIniString(
                "Misc",
                "LoadAutodeskFamilyHideContentDownloadBanner");
            // Any value other than exactly "1", including an unset key, counts as not dismissed.
            return res == "1";
        }

        public void SetNotificationDismissed()
        {
            Autodesk.Revit.ApplicationServices.Application.WriteRevitIniString(
                "Misc",
                "LoadAutodeskFamilyHideContentDownloadBanner",
                "1");
        }

        public string GetLanguage()
        {
            return Language;
        }

        public string GetProductType()
        {
            return ProductType;
        }

        public string GetVersionBuild()
        {
            return VersionBuild;
        }

        public string GetCategories()
        {
            // Returns the categories as a JSON string, since the page receives plain strings.
            return ContentDeliveryBase.Loader.JsonConvert.Serialize(Categories);
        }

        public long GetStartupTime()
        {
            return StartupTime;
        }

        public string GetAppStorage()
        {
            return m_appStorage;
        }

        public void SetAppStorage(string appStorage)
        {
            // Called from Javascript to save files.
            m_appStorage = appStorage;
        }

        public void OnCancel()
        {
            // Called from Javascript to do something by the host app
            if (m_mainWindow == null) return;

            // The window is reached through its Dispatcher because calls from the page may arrive
            // on another thread. The null check is repeated inside because the window can close
            // before the queued action runs.
            m_mainWindow.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Close
                if (m_mainWindow == null)
                {
                    LogJournalComment("m_mainWindow was null");
                    return;
                }
                m_mainWindow.Close();
            }), null);
        }

        public void OnLoad(string contentData)
        {
            // Called from Javascript to download and load the content
            if (m_mainWindow == null) return;

            m_mainWindow.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (m_mainWindow == null)
                {
                    LogJournalComment("m_mainWindow was null");
                    return;
                }
                // Both values are set before Close so that LoadCloudExecuted, resuming after
                // ShowDialog, downloads and loads this content.
                m_mainWindow.ContentData = contentData;
                m_mainWindow.ExecuteLoad = true;                
                m_mainWindow.Close();
            }), null);
        }

        public void OnLoadMulti()
        {
            // Called from Javascript to download and load the content
            if (m_mainWindow == null) return;

            m_mainWindow.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (m_mainWindow == null)
                {
                    LogJournalComment("m_mainWindow was null");
                    return;
                }
                // Sets only ExecuteLoad, leaving ContentData empty, so LoadCloudExecuted loads
                // what the browser saved into the download folder. The close runs through a
                // journaled asynchronous event.
                AddInJournalClient.JournalWriter.WriteAsyncEvent("Content Delivery: Download finished.", () =>
                {
                    m_mainWindow.ExecuteLoad = true;
                    m_mainWindow.Close();
                }, -1);
            }), null);
        }


        public void OnClearDownloaded()
        {
            if (m_mainWindow == null) return;

            // Called directly without the dispatcher; this deletes the download folder so the next
            // download creates a fresh one.
            m_mainWindow.ClearDownloadFolder();
        }

        public void JournalEvent(string eventStr)
        {
            AddInJournalClient.JournalWriter.WriteAsyncEvent($"Content Delivery: {eventStr}", () => { }, -1);
        }

        public void CollectADPData(string key, string value)
        {
            // Wraps one pair in a dictionary, so each call sends a separate data point.
            ContentDeliveryAnalytics.Instance.collectADPData(
            new Dictionary<string, string>{
                {key, value}});
        }

        /// <summary>
        /// Expects a JSON object whose values are strings, for example {"a":"1"}, which sends one
        /// data point with one attribute. Parse errors are journaled, and a null or empty result
        /// sends nothing.
        /// </summary>
        public void CollectADPDataEx(string strJSON)
        {
            Dictionary<string, string> dict;
            try
            {
                dict = ContentDeliveryBase.Loader.JsonConvert.Deserialize<Dictionary<string, string>>(strJSON);
            }
            catch (Exception e)
            {
                LogJournalComment($"JsonConvert exception: {e.Message}");
                return;
            }
            if (dict != null && dict.Count > 0)
            {
                ContentDeliveryAnalytics.Instance.collectADPData(dict);
            }
        }

        public void OnHelp()
        {
            if (m_mainWindow == null) return;

            m_mainWindow.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (m_mainWindow == null)
                {
                    LogJournalComment("m_mainWindow was null");
                    return;
                }
                m_mainWindow.LaunchHelp();
            }), null);
        }


        public void LogJournalComment(string comment)
        {
            UIFrameworkServices.JournalService.outputComment(comment);
        }

        public void setMainWindow(ContentDeliveryDialog mainWindow)
        {
            m_mainWindow = mainWindow;
        }
        /// <summary>
        /// Created lazily on first use and also stores the external events manager instance.
        /// </summary>
        public static HostApp Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new HostApp();
                    _instance.m_extEventsMgr = ExternalEventsManager.Instance;
                }
                return _instance;
            }
        }
    }

}
