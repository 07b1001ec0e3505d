using CefSharp;
using CefSharp.Wpf;
using SentimentSDK;
using System;
using System.Windows;
using System.Windows.Input;

namespace Sentiment
{
    public struct GainsightEvent
    {
        public const string ENGAGEMENT_DRAWN = "EngagementDrawn";
        public const string SURVEY_CLOSED = "SurveyClosed";
    }

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, ILoadHandler
    {
        public delegate void SelfDestroyer(object sender, EventArgs ea);

        public event SelfDestroyer DestroyMe;
        private System.Timers.Timer m_timer;
        private ChromiumWebBrowser m_webBrowser;
        public SurveyInfo m_surveyData;
        private bool m_isSurveyInit = false;    // workaround for duplicated invokation of 'ExecuteScriptAsync'
        private static string ErrorPageUrl => "https://www.surveyvendor.example/404";
        private int m_screenWidth;
        private int m_screenHeight;
        private string m_surveyCache = "";

        public MainWindow(uint timeout, string cache)
        {
            m_surveyCache = cache;
            InitializeComponent();
            ShowActivated = false;
            ShowInTaskbar = false;
            m_screenWidth = (int)this.Width;
            m_screenHeight = (int)this.Height;
            try
            {
                var screen = System.Windows.Forms.Screen.FromHandle(new System.Windows.Interop.WindowInteropHelper(this).Handle);
                if (screen != null)
                {
                    m_screenWidth = screen.WorkingArea.Width;
                    m_screenHeight = screen.WorkingArea.Height;
                    this.Width = m_screenWidth;
                }
            }catch
            {
                // nothing to do, proceed normally
            }
            // Subscribe to global inputs
            KeyDown += OnKeyPressed;
            PreviewMouseLeftButtonDown += OnMousePressed;
            PreviewMouseRightButtonDown += OnMousePressed;

            if (timeout == 0)
            {
                return;
            }
            m_timer = new System.Timers.Timer();
            m_timer.Interval = timeout * 1000;
            m_timer.Elapsed += onTimedEvent;
            m_timer.AutoReset = true;
            m_timer.Enabled = false;    // disable the timer now, wait until survey pops up
        }

        private void KillTimer()
        {
            if (m_timer == null)
                return;

            m_timer.Stop();
            m_timer.Dispose();
            m_timer = null;
        }

        private void PauseTimer()
        {
            m_timer?.Stop();
        }

        private void ResumeTimer()
        {
            m_timer?.Start();
        }

        private void OnMousePressed(object sender, MouseButtonEventArgs e)
        {
            KillTimer();
        }

        private void OnKeyPressed(object sender, KeyEventArgs e)
        {
            KillTimer();
        }

        private void onTimedEvent(object sender, EventArgs e)
        {
            KillTimer();
            Suicide();
        }

        private void Suicide()
        {
            DestroyMe?.Invoke(this, new EventArgs());
        }

        private CefSettings GetDefaultCefSettings()
        {
            CefSettings settings = new CefSettings();
#if DEBUG
            //enable remote debugging in debug builds - localhost:8888
            settings.RemoteDebuggingPort = 8888;
#endif
            //disable logging
            settings.LogSeverity = LogSeverity.Disable;
            //disable gpu since we don't have a browser or GPU in the survey window
            settings.CefCommandLineArgs.Add("disable-gpu", "1");
            if (Uri.TryCreate(m_surveyCache, UriKind.Absolute, out var uriResult) &&
                uriResult.IsLoopback)
            {
                // Only initialize the cache on loopback interface to avoid sharing user tokens cross different 
                // users on client adapters shared across multiple users. 
                settings.CachePath = m_surveyCache;
            }
            return settings;
        }

        public void InitBrowser()
        {
            if (m_timer != null)
                m_timer.Enabled = true; // now enable the timer

            if (!Cef.IsInitialized)
            {
                CefSettings cefSettings = GetDefaultCefSettings();
                Cef.Initialize(cefSettings);
            }

            m_webBrowser = new ChromiumWebBrowser
            {
                Padding = new Thickness(0),
                LoadHandler = this,
                MenuHandler = new CustomCefMenuHandler(),
                LifeSpanHandler = new BrowserLinkClickHandler()
            };
            m_webBrowser.IsBrowserInitializedChanged += OnBrowserInitializedChanged;
            RootGrid.Children.Add(m_webBrowser);
            RegisterAsyncHostObject();
            Show();
        }

        /// <summary>
        /// Exposes an async javascript object to the web browser bound to "HostObject".
        /// </summary>
        public void RegisterAsyncHostObject()
        {
            m_webBrowser.JavascriptObjectRepository.ResolveObject += (sender, e) =>
            {
                var repo = e.ObjectRepository;
                if (e.ObjectName == "HostObject")
                {
                    repo.Register("HostObject", new HostObject(this), isAsync: true);
                }
            };
        }

        public void OnBrowserInitializedChanged(Object sender, DependencyPropertyChangedEventArgs e) // browser needs to be initialized before surveyData is received
        {
            if (m_webBrowser.IsBrowserInitialized && m_surveyData != null)
            {
                this.Visibility = Visibility.Hidden;
                m_webBrowser.Load(m_surveyData.SurveyURL);
            }
        }

        public void OnLoadingStateChange(IWebBrowser browserControl, LoadingStateChangedEventArgs loadingStateChangedArgs)
        {
            // initialization can only executed once the main frame is loaded
            if (!loadingStateChangedArgs.IsLoading && !m_isSurveyInit)
            {
                m_webBrowser.ExecuteScriptAsync(m_surveyData.SurveyScript);
                m_isSurveyInit = true;
            }
        }

        public void OnFrameLoadStart(IWebBrowser chromiumWebBrowser, FrameLoadStartEventArgs frameLoadStartArgs)
        {

        }

        public void OnFrameLoadEnd(IWebBrowser chromiumWebBrowser, FrameLoadEndEventArgs frameLoadEndArgs)
        {
            if (frameLoadEndArgs.HttpStatusCode < 200 || frameLoadEndArgs.HttpStatusCode > 299)
            {
                if (IsTargetPanelUrl(frameLoadEndArgs.Url))
                {
                    chromiumWebBrowser.Load(ErrorPageUrl);                
                }
            }
        }
        
        private bool IsTargetPanelUrl(string url)
        {
            if (m_surveyData == null)
                return false;

            Uri surveyUri = new Uri(m_surveyData.SurveyURL);
            Uri currentUri = new Uri(url);
            return surveyUri.PathAndQuery.Equals(currentUri.PathAndQuery, StringComparison.OrdinalIgnoreCase);
        }

        public void OnLoadError(IWebBrowser chromiumWebBrowser, LoadErrorEventArgs loadErrorArgs)
        {
            if (IsTargetPanelUrl(loadErrorArgs.FailedUrl))
            {
                chromiumWebBrowser.Load(ErrorPageUrl);
            }
        }

        public void ResizeBrowserWindow(int widthInPixel, int heightInPixel)
        {
            if (widthInPixel <= 0 || heightInPixel <= 0)
            {
                // Exception
                Close();
                return;
            }

            this.Width = widthInPixel;
            this.Height = heightInPixel;

            this.MinWidth = widthInPixel + 20;
            this.MinHeight = heightInPixel + 20;

            // Get the current DPI scale
            double dpiScaleX = 1;
            double dpiScaleY = 1;

            PresentationSource source = PresentationSource.FromVisual(this);
            if (source != null)
            {
                dpiScaleX = Math.Max(source.CompositionTarget.TransformToDevice.M11, 1);
                dpiScaleY = Math.Max(source.CompositionTarget.TransformToDevice.M22, 1);
            }

            Left = m_screenWidth / dpiScaleX / 2 - this.Width / 2;
            Top = m_screenHeight / dpiScaleY / 2 - this.Height / 2;

            if (Left <= 0 || Top <= 0)
            {
                // Exception
                Close();
                return;
            }
            ShowActivated = true;
            ShowInTaskbar = true;
            if (Visibility != Visibility.Visible)
            {
                Topmost = true;
                this.Show();
                Topmost = false;
            }
        }

        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
            PauseTimer();
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            ResumeTimer();
        }
    }
}
