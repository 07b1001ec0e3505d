/*
 * WPF page hosted as a Revit dockable pane that shows the shared views web panel in a CefSharp
 * browser. The constructor creates a login observer, registers it with AdWebServicesBase and
 * exposes a HostObject to the page's script, which is bound again on every main-frame load. The
 * page address is set only by LoadSharedViewsUrl. That method runs again when the observer reports
 * a server change, so the panel follows the staging or production choice. A failed main-frame load
 * swaps in a local offline page.
 */
using Autodesk.Revit;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.SSONET;
using Autodesk.Revit.UI;
using CefSharp;
using CefSharp.Wpf;
using CEFRevitUtils.CEFHandlers;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace SharedViews
{
    public partial class SharedViewsFrame : Page, IDockablePaneProvider
    {
        private AdWebServieceObserver m_observer;

        private HostObject m_hostObject;

        /// <summary>
        /// True between an Unloaded and the next Loaded, so the observer is registered again only
        /// after it was actually removed.
        /// </summary>
        private bool m_observerRemoved;

        private const string StagingURL = "https://sharedviewspanel-staging.example/panel.html";
        private const string ProdURL = "https://sharedviewspanel.example/panel.html";
        public CreateButtonState ShowCreate { get; set; }
        private LanguageType m_LanguageType = LanguageType.Unknown;
        private string m_scheme = "";

        /// <summary>
        /// Removing the observer while the page is unloaded stops login and server events from
        /// reaching a hidden panel.
        /// </summary>
        private void onUnload(object sender, RoutedEventArgs e)
        {
            AdWebServicesBase.GetInstance().RemoveObserver(m_observer.GetId());
            m_observerRemoved = true;
        }

        private void onLoad(object sender, RoutedEventArgs e)
        {
            // The constructor already added the observer, so this flag keeps the first Loaded from
            // adding it a second time.
            if (m_observerRemoved)
            {
                AdWebServicesBase.GetInstance().AddObserver(m_observer);
                m_observerRemoved = false;
            }
        }

        public SharedViewsFrame(SharedViewController sharedViewController,
        LanguageType language, string scheme, CreateButtonState showCreate)
        {
          m_LanguageType = language;
          m_scheme = scheme;
          ShowCreate = showCreate;
          m_observer = new AdWebServieceObserver();
          AdWebServicesBase.GetInstance().AddObserver(m_observer);
          Unloaded += new RoutedEventHandler(onUnload);
          Loaded += new RoutedEventHandler(onLoad);
          m_observer.ServerChangedEvent += new AdWebServieceObserver.onServerChanged(ServerChanged);
          m_hostObject = new HostObject(m_observer, sharedViewController);
          InitializeComponent();
          // The third argument registers the object for asynchronous binding, which matches the
          // BindObjectAsync script run on each main-frame load.
          browser.JavascriptObjectRepository.Register("HostObject", m_hostObject, true);

          browser.DragHandler = new DragHandler();
          browser.LoadError += OnLoadError;
          browser.FrameLoadStart += SharedViewsBrowser_FrameLoadStart;
          browser.LoadingStateChanged += Browser_LoadingStateChanged;
          browser.BrowserSettings = new BrowserSettings() { DefaultEncoding = "utf-8" };
        }

        private void Browser_LoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            if (!e.IsLoading)
            {
                // After each finished load, writes an async journal event and then an add-in
                // journal entry carrying a sleep of 6000.
                AddInJournalClient.JournalWriter.WriteAsyncEvent("Browser loading completed", () => { });
                AddInJournalClient.JournalWriter.WriteAddInEvent("AddInJournaling.Sleep(6000)", false);
            }
        }

        private void SharedViewsBrowser_FrameLoadStart(object sender, FrameLoadStartEventArgs e)
        {
            if (e.Frame.IsMain)
            {
                // Runs at the start of every main-frame load, because a newly loaded document no
                // longer has objects bound to the previous one.
                const string script = @"CefSharp.BindObjectAsync(""HostObject"");";
                e.Frame.ExecuteJavaScriptAsync(script, "about:blank", 1);
            }
        }


        private void OnLoadError(object sender, LoadErrorEventArgs e)
        {
            // Error -3 is Chromium's aborted load, raised for example when a newer navigation
            // replaces the current one. It is neither journaled nor treated as a failure.
            if ((int)e.ErrorCode == -3) //ERR_ABORTED (-3)
            {
                return;
            }

            string message = string.Format(
               "Failed to load shared views panel! Url:{0}, Message:{1}",
               e.FailedUrl, e.ErrorText);

            Utility.LogJournal(message);

            // Any other main-frame load failure replaces the panel with the local offline page.
            if (e.Frame.IsMain)
            {
                LoadErrorPage();
            }
        }
        ~SharedViewsFrame()
        {

        }

        public void SetupDockablePane(DockablePaneProviderData data)
        {
            data.FrameworkElement = this;  // Page derives from FrameworkElement.
            DockablePaneState state = new DockablePaneState();
            // The pane docks on the right with a minimum width of 300 and stays hidden until
            // shown.
            state.DockPosition = DockPosition.Right;
            state.MinimumWidth = 300;
            data.InitialState = state;
            data.VisibleByDefault = false;
        }


        /// <summary>
        /// Example: a Hide state and scheme "dark" on production give
        /// ProdURL?lang=&lt;code&gt;&amp;scheme=dark&amp;showCreate=false&amp;product=Revit. The
        /// scheme is appended exactly as passed, without URL encoding.
        /// </summary>
        private string buildPanelUrl(LanguageType language, string scheme, CreateButtonState showCreate)
        {
            var result = new System.Text.StringBuilder();
            // The staging check runs on each build, so a reload after a server switch picks the
            // other host.
            var url = AdWebServicesBase.GetInstance().IsUsingStagingServer() ? StagingURL : ProdURL;
            result.Append(url);
            result.Append("?lang=");
            result.Append(ProductionHelper.getLanguageCode(language, ProductionHelper.LanguageTag.Java));
            result.Append("&scheme=");
            result.Append(scheme);
            result.Append("&showCreate=");
            result.Append(GetButtonStatusStr(showCreate));
            result.Append("&product=Revit");
            return result.ToString();
        }

        private void ServerChanged()
        {
            LoadSharedViewsUrl();
        }

        public void LoadSharedViewsUrl()
        {
            browser.Address = buildPanelUrl(m_LanguageType, m_scheme, ShowCreate);
            // Set on the first assignment and never cleared, so it tells callers whether the panel
            // has been pointed at its URL at least once.
            IsAddressInitialized = true;
        }

        private void LoadErrorPage()
        {
            var dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The offline template is read from Resources next to the executing assembly. If the
            // file is missing, ReadAllText throws out of the load-error handler.
            var filePath = Path.Combine(dir, "Resources\\Offline.html");
            var html = File.ReadAllText(filePath);
            // The placeholders are replaced with localized resource strings before the HTML is
            // loaded straight into the browser.
            html = html.Replace("{Head}", Properties.Resources.UnableToAccessContent);
            html = html.Replace("{Description}", Properties.Resources.RefreshToTryAgain);
            html = html.Replace("{Refresh}", Properties.Resources.Refresh);
            browser.LoadHtml(html, false);
        }

        private static string GetButtonStatusStr(CreateButtonState state)
        {
            switch (state)
            {
                case CreateButtonState.Show:
                    return "true";
                case CreateButtonState.Hide:
                    return "false";
                case CreateButtonState.Disabled:
                    return "disabled";
                default:
                    // Any unlisted state falls back to "true", the same as Show.
                    return "true";
            }
        }
        public bool IsAddressInitialized { get; private set; }
    }
}
