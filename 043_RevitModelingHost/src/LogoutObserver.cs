using Autodesk.Revit.SSONET;
using RevitModelingHost.RevitHelpers;
using System;

namespace RevitModelingHost
{
    // class for login/logout observer
    class LogoutObserver : IAdWebServicesObserver
    {
        // unique identifier to be returned by GetId()
        private Guid m_guid;
        // the instance of this class
        static private LogoutObserver instance;

        /// <summary>
        /// Gets the instance of this class.
        /// </summary>
        public static LogoutObserver GetInstance()
        {
            // Lazy creation without a lock; two threads calling at once could each build an
            // instance with a different id.
            if (instance == null)
            {
                instance = new LogoutObserver();
            }
            return instance;
        }

        /// <summary>
        /// constructor for LogoutObserver
        /// </summary>
        private LogoutObserver()
        {
            // constructing m_guid
            m_guid = Guid.NewGuid();
        }

        /// <summary>
        /// Tells the observer that the webservice has logged us out.
        /// </summary>
        public async void LoggedOut()
        {

            // Entitlement is reset before any view work, so a later check cannot see the
            // signed-out user's licence.
            PnIDModeler.ClientApp.HostApp.ResetEntitlement();
            // Context and page are only touched once the view model exists; before that, resetting
            // entitlement is all that is needed.
            if (PnIDModeler.ClientApp.ModelerViewModel != null)
            {
                PnIDModeler.Models.PnIdModelerContext.clearAllPnIDModelerContext();
                // only check when instance created.
                await System.Threading.Tasks.Task.Run(() => 
                {
                    // The entitlement check runs off the calling thread and its result is
                    // discarded; the await only delays the page switch until the check finishes.
                    var ret = PnIDModeler.ClientApp.HostApp.HasEntitlement();
                    return ret;
                });
                // The welcome or message page is shown so the panel no longer displays signed-in
                // content.
                PnIDModeler.ClientApp.ModelerViewModel.SetCurrentPageByIndex((int)PnIDModeler.Models.ViewState.WelcomeOrMessage);
                PnIDModeler.ClientApp.ModelerViewModel.CurrentPage.InvalidateView();
            }
        }

        /// <summary>
        /// Gets the ID of this client
        /// </summary>
        public Guid GetId()
        {
            //returning m_guid as the ID of this client
            return m_guid;
        }

        /// <summary>
        /// Tells the observer that the webservice has logged us in.
        /// </summary>
        public void LoggedIn()
        {
            // Refresh work is queued through the router rather than done here, since this callback
            // comes from the sign-in service.
            var cmd = new RefreshBrowserOnLoginCommand();
            BrowserCommandRouter.push(cmd);
        }

        /// <summary>
        /// Tells the observer that the webservice is about to log us out.
        /// </summary>
        public void LoggingOut()
        {
            // no action needed
        }

        /// <summary>
        /// Tells the observer that the webservices hostname has changed.
        /// </summary>
        public void ServerChanged()
        {
            // no action needed
        }

        /// <summary>
        /// Tells the client that the Security Token has been refreshed.
        /// </summary>
        public void TokenRefreshed()
        {
            // no action needed
        }

        /// <summary>
        /// Tells the observer that an account has been created.
        /// </summary>
        public void AccountCreated()
        {
            // no action needed
        }

        /// <summary>
        /// Tells the observer that the webservice is about to log us out.
        /// </summary>
        public bool AboutToLogout()
        {
            // Returning true lets sign-out go ahead without asking the user.
            return true;
        }

    }


}
