/*
 * Implements the web-services observer by turning each sign-in callback into a matching
 * parameterless event, so other code can subscribe to LoggedInEvent and the rest instead of
 * implementing the interface. Each callback raises its event only if a handler is attached, so
 * with no subscribers it does nothing. AboutToLogout also returns true to let logout proceed.
 */
using System;
using Autodesk.Revit.SSONET;

namespace SharedViews
{
    public class AdWebServieceObserver : IAdWebServicesObserver
    {
        public delegate void onAboutToLogout();
        public delegate void onAccountCreated();
        public delegate void onLoggedIn();
        public delegate void onLoggedOut();
        public delegate void onLoggingOut();
        public delegate void onServerChanged();
        public delegate void onTokenRefreshed();

        public event onAboutToLogout AboutToLogoutEvent;
        public event onAccountCreated AccountCreatedEvent;
        public event onLoggedIn LoggedInEvent;
        public event onLoggedOut LoggedOutEvent;
        public event onLoggingOut LoggingOutEvent;
        public event onServerChanged ServerChangedEvent;
        public event onTokenRefreshed TokenRefreshedEvent;


        /// <summary>
        /// Created once per instance and returned unchanged by GetId, so each observer keeps one
        /// identity for its whole life.
        /// </summary>
        readonly Guid id = Guid.NewGuid();
        public AdWebServieceObserver()
        { }

        ~AdWebServieceObserver()
        { }

        public bool AboutToLogout()
        {
            // Handlers run before true is returned; an exception thrown by a handler propagates,
            // and no result is returned.
            AboutToLogoutEvent?.Invoke();
            // Logout is always allowed
            return true;
        }

        public void AccountCreated()
        {
            AccountCreatedEvent?.Invoke();
        }

        public Guid GetId()
        {
            return id;
        }

        public void LoggedIn()
        {
            LoggedInEvent?.Invoke();
        }

        public void LoggedOut()
        {
            LoggedOutEvent?.Invoke();
        }

        public void LoggingOut()
        {
            LoggingOutEvent?.Invoke();
        }

        public void ServerChanged()
        {
            ServerChangedEvent?.Invoke();
        }

        public void TokenRefreshed()
        {
            TokenRefreshedEvent?.Invoke();
        }
    }
}
