// Stands in for more of CefSharp.Wpf's ChromiumWebBrowser that the coordination model browser (part
// 032) uses: disposing the browser, running a script in the page (the stand-in has no script engine:
// the script is kept and the answer is unsuccessful), and the loading state event.
using System;
using System.Threading.Tasks;

namespace CefSharp.Wpf
{
    public partial class ChromiumWebBrowser : IDisposable
    {
        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;

        public bool IsDisposed { get; private set; }

        public Task<JavascriptResponse> EvaluateScriptAsync(string script)
        {
            ExecutedScripts.Add(script);
            return Task.FromResult(new JavascriptResponse { Success = false, Result = null });
        }

        public void Dispose()
        {
            IsDisposed = true;
            LoadingStateChanged = null;
        }
    }
}
