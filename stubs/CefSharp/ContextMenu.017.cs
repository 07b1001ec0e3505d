// Stands in for CefSharp (the embedded Chromium browser library): the browser and frame a context menu
// belongs to, its command ids, the browser settings, the script callbacks a page hands to bound objects,
// and the binding settings of the object repository.
using System.Threading.Tasks;

namespace CefSharp
{
    public interface IBrowserHost
    {
        void ShowDevTools();

        void CloseDevTools();
    }

    public partial interface IBrowser
    {
        IBrowserHost GetHost();
    }

    public interface IFrame
    {
    }

    public interface IContextMenuParams
    {
    }

    public interface IRunContextMenuCallback
    {
    }

    public enum CefMenuCommand
    {
        NotFound = -1,
        Back = 100,
        Forward = 101,
        Reload = 102,
        CustomFirst = 26500,
        CustomLast = 28500
    }

    [System.Flags]
    public enum CefEventFlags
    {
        None = 0
    }

    public enum CefState
    {
        Default = 0,
        Enabled,
        Disabled
    }

    public partial class BrowserSettings
    {
        public CefState UniversalAccessFromFileUrls { get; set; }

        public CefState FileAccessFromFileUrls { get; set; }

        public CefState TextAreaResize { get; set; }
    }

    /// <summary>A function of the page's script that .NET code may call back.</summary>
    public interface IJavascriptCallback : System.IDisposable
    {
        Task<JavascriptResponse> ExecuteAsync(params object[] parms);
    }

    public class JavascriptResponse
    {
        public bool Success { get; set; }

        public object Result { get; set; }
    }

    public class BindingOptions
    {
    }

    public class JavascriptBindingSettings
    {
        public bool LegacyBindingEnabled { get; set; }
    }

    public partial interface IJavascriptObjectRepository
    {
        JavascriptBindingSettings Settings { get; }

        void Register(string name, object objectToBind, bool isAsync, BindingOptions options);
    }

    internal partial class JavascriptObjectRepository
    {
        public JavascriptBindingSettings Settings { get; } = new JavascriptBindingSettings();

        public void Register(string name, object objectToBind, bool isAsync, BindingOptions options) => Register(name, objectToBind, isAsync);
    }
}

namespace CefSharp.Wpf
{
    public partial class ChromiumWebBrowser
    {
        public BrowserSettings BrowserSettings { get; set; } = new BrowserSettings();
    }
}
