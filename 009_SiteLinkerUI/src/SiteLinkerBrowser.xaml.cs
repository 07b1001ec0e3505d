/*
 * Modal WPF window that hosts a CefSharp browser. The browser loads an HTML page from disk and
 * exposes the interop object to the page's script as HostApp. The script calls into that interop,
 * which writes SelectedPath, LastPath and the level and type ids onto this window and then closes
 * it. When ShowDialog returns, LastPath is saved to user settings. The page's context menu is
 * emptied and drags onto it are cancelled.
 */
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Input;
using Autodesk.Revit.UI;
using Autodesk.UI.Windows;
using CefSharp;
using CefSharp.Wpf;

namespace SiteLinkerUI
{
    public partial class SiteLinkerBrowser
    {
        public string SelectedPath { get; internal set; }
        public string LastPath { get; internal set; }
        public string SelectedLevelId { get; internal set; }
        public string SelectedTypeId { get; internal set; }

        public SiteLinkerBrowser()
        {
            InitializeComponent();
            // Both handlers are attached before Show sets the address, so they are in place when
            // the page first loads.
            browser.MenuHandler = new MenuHandler();
            browser.DragHandler = new DragHandler();
        }

        public void Show(SiteLinkerUIInterop interop)
        {
            // The page path is built from the assembly's own folder, so the page is found wherever
            // the add-in is installed.
            var dir = Path.GetDirectoryName(Assembly.GetAssembly(typeof(SiteLinkerBrowser)).Location);
            string startUpPath = Path.Combine(dir, "resource", "dcbrowser.html");

            var browserSettings = new BrowserSettings(false);
            // These switches let a page loaded from a file URL reach other local files and other
            // origins, which a file page cannot do by default.
            browserSettings.UniversalAccessFromFileUrls = CefState.Enabled;
            browserSettings.FileAccessFromFileUrls = CefState.Enabled;
            browserSettings.TextAreaResize = CefState.Enabled;
            browser.BrowserSettings = browserSettings;

            browser.Address = startUpPath;
            // In legacy binding, the page asks for the "Legacy" object name, and this handler
            // answers by registering the interop as HostApp. The true argument registers it for
            // asynchronous calls, so its methods return promises in script.
            browser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;
            browser.JavascriptObjectRepository.ResolveObject += (sender, e) =>
            {
                if (e.ObjectName == "Legacy")
                    e.ObjectRepository.Register("HostApp", interop, true);
            };

            Title = SiteLinkerUIResource.LinkTopography;
            // Parenting to Revit's main window handle keeps the dialog owned by, and on top of,
            // Revit.
            this.SetParent(Process.GetCurrentProcess().MainWindowHandle);
            // This call blocks until the interop closes the window or the user presses Escape.
            ShowDialog();

            // Whatever LastPath the interop last wrote is saved here. GetLastPath checks it again
            // at the next session.
            Properties.Settings.Default.LastPath = LastPath;
            Properties.Settings.Default.Save();
        }
        protected override bool OnContextHelp()
        {
            // F1 opens help by context id. Returning true marks the request as handled.
            var help = new ContextualHelp(ContextualHelpType.ContextId, "HDialog_LinkTopography");
            help.Launch();
            return true;
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Escape closes the window without touching SelectedPath. Unless an item was already
            // opened, the builder treats this as a cancel.
            if (e.Key == Key.Escape)
                Close();
        }

    }

    class MenuHandler : IContextMenuHandler
    {
        /// <summary>
        /// OnContextMenuCommand acts on these command ids by showing or closing the dev tools. Any
        /// other command returns false and gets default handling.
        /// </summary>
        private const int ShowDevTools = 26501;
        private const int CloseDevTools = 26502;

        void IContextMenuHandler.OnBeforeContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model)
        {
            // Clearing the model removes every entry before the menu is built.
            model.Clear();
        }

        bool IContextMenuHandler.OnContextMenuCommand(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags)
        {
            if ((int)commandId == ShowDevTools)
            {
                browser.GetHost().ShowDevTools();
                return true;
            }
            if ((int)commandId == CloseDevTools)
            {
                browser.GetHost().CloseDevTools();
                return true;
            }
            return false;
        }

        void IContextMenuHandler.OnContextMenuDismissed(IWebBrowser browserControl, IBrowser browser, IFrame frame)
        {
        }

        bool IContextMenuHandler.RunContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback)
        {
            // Returning false lets CEF run the menu itself, now with the empty model.
            return false;
        }
    }

    class DragHandler : IDragHandler
    {
        public bool OnDragEnter(IWebBrowser browserControl, IBrowser browser, IDragData dragData, CefSharp.Enums.DragOperationsMask mask)
        {
            // In CefSharp, returning true from OnDragEnter cancels the drag, so nothing can be
            // dropped on the page.
            return true;
        }

        public void OnDraggableRegionsChanged(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, System.Collections.Generic.IList<DraggableRegion> regions)
        {
        }
    }
}
