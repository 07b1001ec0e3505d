using System;
using System.Diagnostics;
using CefSharp;

namespace Sentiment
{
    /// <summary>
    /// Life span handler of the survey browser: a link that would open a new window opens in the
    /// default browser instead (http/https only, as HostObject.launchBrowser), and no popup is made.
    /// </summary>
    public class BrowserLinkClickHandler : ILifeSpanHandler
    {
        public bool OnBeforePopup(IWebBrowser chromiumWebBrowser, string targetUrl, out IWebBrowser newBrowser)
        {
            newBrowser = null;
            if (Uri.TryCreate(targetUrl, UriKind.Absolute, out Uri target) &&
                (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(new ProcessStartInfo { FileName = targetUrl });
            }
            return true;
        }
    }
}
