// Stands in for CefSharp.Wpf's ChromiumWebBrowser (the WPF control that hosts the Chromium renderer).
// It renders nothing: it fetches the page it is told to load (127.0.0.1 only) and reports the load to
// its load handler, keeps the scripts it is asked to run, asks its menu handler for its context menu.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public partial class ChromiumWebBrowser : Control, IWebBrowser
    {
        public static readonly DependencyProperty IsBrowserInitializedProperty = DependencyProperty.Register(
            nameof(IsBrowserInitialized), typeof(bool), typeof(ChromiumWebBrowser),
            new PropertyMetadata(false, OnIsBrowserInitializedChanged));

        internal readonly List<string> ExecutedScripts = new List<string>();

        public ChromiumWebBrowser()
        {
            // The browser is ready once the control is in a window and Cef has been started.
            Loaded += (sender, e) => SetValue(IsBrowserInitializedProperty, Cef.IsInitialized);
        }

        public event DependencyPropertyChangedEventHandler IsBrowserInitializedChanged;

        public ILoadHandler LoadHandler { get; set; }

        public IContextMenuHandler MenuHandler { get; set; }

        public ILifeSpanHandler LifeSpanHandler { get; set; }

        public IJavascriptObjectRepository JavascriptObjectRepository { get; } = new JavascriptObjectRepository();

        public bool IsBrowserInitialized => (bool)GetValue(IsBrowserInitializedProperty);

        public string Address { get; set; }

        private static void OnIsBrowserInitializedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ChromiumWebBrowser)d).IsBrowserInitializedChanged?.Invoke(d, e);
        }

        public async void Load(string url)
        {
            Address = url;
            LoadHandler?.OnLoadingStateChange(this, new LoadingStateChangedEventArgs(true));
            LoadHandler?.OnFrameLoadStart(this, new FrameLoadStartEventArgs(url));
            try
            {
                if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) || !uri.IsLoopback)
                {
                    throw new InvalidOperationException("This browser reaches 127.0.0.1 only: " + url);
                }
                using (var client = new HttpClient())
                using (var response = await client.GetAsync(uri))
                {
                    LoadHandler?.OnFrameLoadEnd(this, new FrameLoadEndEventArgs(url, (int)response.StatusCode));
                }
            }
            catch (Exception e)
            {
                LoadHandler?.OnLoadError(this, new LoadErrorEventArgs(url, e.Message));
            }
            LoadHandler?.OnLoadingStateChange(this, new LoadingStateChangedEventArgs(false));
        }

        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            var model = new MenuModel();
            model.Items.AddRange(new[] { "Back", "Forward", "Reload", "View source" });
            MenuHandler?.OnBeforeContextMenu(this, null, null, null, model);
            if (model.Count == 0)
            {
                e.Handled = true;
                return;
            }
            var menu = new ContextMenu();
            foreach (var item in model.Items)
            {
                menu.Items.Add(new MenuItem { Header = item });
            }
            ContextMenu = menu;
            base.OnContextMenuOpening(e);
        }
    }
}
