/*
 * Exposes Revit sign-in, entitlement, browser and collaboration actions to the JavaScript of the
 * embedded shared views page. The page calls these public methods and gets its answers through
 * CefSharp callbacks run with ExecuteAsync. The instance subscribes to an AdWebServieceObserver's
 * login and logout events and forwards both to one page-supplied callback, so the page learns that
 * a change happened and then queries the state itself. Panel reloads and collaboration start are
 * handed on to the SharedViewController.
 */
using Autodesk.Revit;
using Autodesk.Revit.UI;
using CefSharp;
using System;
using System.Diagnostics.CodeAnalysis;

namespace SharedViews
{
    public class HostObject
    {
        /// <summary>
        /// The one page callback set by SetLoginStatusChangedCallback; it is null until the page
        /// registers one, and a later registration replaces the earlier one.
        /// </summary>
        private IJavascriptCallback m_loginStatusChangeCallback;

        private AdWebServieceObserver m_observer;

        private SharedViewController m_sharedViewController;

        public HostObject(AdWebServieceObserver observer, SharedViewController sharedViewController)
        {
            // These subscriptions tie the observer's login and logout events to this instance for
            // as long as the observer lives.
            observer.LoggedInEvent += new AdWebServieceObserver.onLoggedIn(LoggedIn);
            observer.LoggedOutEvent += new AdWebServieceObserver.onLoggedOut(LoggedOut);
            m_observer = observer;
            m_sharedViewController = sharedViewController;
        }

        ~HostObject()
        {

        }

        public void GetOAuth2Token(IJavascriptCallback callback)
        {
                        // Each callback method ignores a null callback, so the page gets no answer
                        // rather than an error.
                        if (callback != null)
            {
                string token = Utility.getAdSSOOAuth2AccessToken();
                callback.ExecuteAsync(token);
            }
        }

        public void GetIsLoggedIn(IJavascriptCallback callback)
        {
            if (callback != null)
            {
                callback.ExecuteAsync(Utility.IsAdSSOLoginValid());
            }
        }

        public void GetIsEntitled(IJavascriptCallback callback)
        {
            if (callback != null)
            {
                // When Revit runs with the SkipSubscriptionCheckInAddins debug mode set, the
                // entitlement lookup is skipped and the page is told the user is an entitled
                // subscription user. The enum is sent as its integer value.
                EntitlementStatus status = Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet("SkipSubscriptionCheckInAddins") ?
                    EntitlementStatus.EntitledSubscriptionUser : EntitlementHelper.GetEntitlement();
                callback.ExecuteAsync((int)status);
            }
        }

        public void SignIn(IJavascriptCallback signinCallback)
        {
            if (signinCallback != null)
            {
                // If the user is already signed in, the current token goes back at once and no
                // login UI is shown.
                if (Utility.IsAdSSOLoginValid())
                {
                    string token = Utility.getAdSSOOAuth2AccessToken();
                    signinCallback.ExecuteAsync(token);
                    return;
                }

                // If the login dialog does not report success, the callback never runs, so a
                // failed or cancelled sign-in gets no reply.
                if (AdWebServicesBaseUI.GetInstance().Login())
                {
                    string token = Utility.getAdSSOOAuth2AccessToken();
                    signinCallback.ExecuteAsync(token);
                }
            }
        }

        public void SetLoginStatusChangedCallback(IJavascriptCallback authChangedCB)
        {
            m_loginStatusChangeCallback = authChangedCB;
        }

        public void LaunchBrowser(string url, bool sign)
        {
            try
            {
                Uri uri;
                // Only absolute http or https URLs are opened. A relative string, a file path or
                // another scheme such as mailto is written to the journal and dropped.
                if (!Uri.TryCreate(url, UriKind.Absolute, out uri) ||
                    (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                {
                    Utility.LogJournal("Cannot launch browser for unsupported url: " + url);
                    return;
                }
                // Starts the system default handler for the URL; any failure is journaled instead
                // of being thrown back into the browser.
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
            catch (Exception ex)
            {
                Utility.LogJournal("Cannot launch browser due to error:" + ex.Message);
            }
        }

        public void startCollaboration(IJavascriptCallback startCollaborationCallback)
        {
            if (m_sharedViewController != null)
            {
                m_sharedViewController.startCollaborationHandler(startCollaborationCallback);
            }
        }

        public void LoggedIn()
        {
            // The callback gets no arguments for either login or logout, so the page must call
            // GetIsLoggedIn to learn which one happened.
            if (m_loginStatusChangeCallback != null)
            {
                m_loginStatusChangeCallback.ExecuteAsync();
            }
        }

        private void LoggedOut()
        {
            if (m_loginStatusChangeCallback != null)
            {
                m_loginStatusChangeCallback.ExecuteAsync();
            }
        }

        public void Refresh()
        {
            if (m_sharedViewController != null)
            {
                m_sharedViewController.LoadSharedViewsUrl();
            }
        }

        public void launchHelp()
        {
            ContextualHelp contextualHelp = new ContextualHelp(ContextualHelpType.ContextId, "HID_WHAT_IS_SHARED_VIEW");
            contextualHelp.Launch();
        }
    }
}
