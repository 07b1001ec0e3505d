/*
 * Checks the notifications of the process-wide single-sign-on service. A recording observer is
 * attached, and the host's Main signs a user in from its command line. The test then refreshes the
 * token and signs out, and the recorded event names are compared in order. Because the service
 * instance is shared, the test signs out first and detaches the observer in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit;
using Autodesk.Revit.SSONET;
using Xunit;

namespace NetSSO.Tests
{
    public class SignInTests
    {
        /// <summary>
        /// Records each callback's name in call order; AboutToLogout returns true, and the sign-out
        /// then goes ahead.
        /// </summary>
        class RecordingObserver : IAdWebServicesObserver
        {
            /// <summary>
            /// One id per instance, which RemoveObserver uses to detach this observer.
            /// </summary>
            readonly Guid id = Guid.NewGuid();
            public readonly List<string> Heard = new List<string>();
            public Guid GetId() { return id; }
            public void LoggedIn() { Heard.Add("LoggedIn"); }
            public void LoggedOut() { Heard.Add("LoggedOut"); }
            public void AccountCreated() { Heard.Add("AccountCreated"); }
            public void TokenRefreshed() { Heard.Add("TokenRefreshed"); }
            public void ServerChanged() { Heard.Add("ServerChanged"); }
            public bool AboutToLogout() { Heard.Add("AboutToLogout"); return true; }
            public void LoggingOut() { Heard.Add("LoggingOut"); }
        }

        /// <summary>
        /// The host stand-in's start signs the user in (--sign-in USER:TOKEN); the observer hears it,
        /// then the token change and the sign-out.
        /// </summary>
        [Fact]
        public void ObserversHearSignInTokenAndSignOut()
        {
            // Clears any sign-in left by earlier code, so the service starts signed out.
            AdWebServicesBase.SignOut();
            var observer = new RecordingObserver();
            var service = AdWebServicesBase.GetInstance();
            Assert.False(service.IsLoggedIn());
            service.AddObserver(observer);
            string dir = Path.Combine(Path.GetTempPath(), "sso-" + Guid.NewGuid().ToString("N"));
            TextWriter console = Console.Out;
            try
            {
                // Host output is discarded; only the service state and the observer's record are
                // asserted.
                Console.SetOut(new StringWriter());
                Assert.Equal(0, Host.Program.Main(new[]
                {
                    "--addins", Path.Combine(dir, "addins"), "--user-addins", Path.Combine(dir, "user"),
                    "--journal", Path.Combine(dir, "journal.txt"), "--sign-in", "local.user:token-1"
                }));
                Assert.True(AdWebServicesBase.GetInstance().IsLoggedIn());
                Assert.Equal("token-1", AdWebServicesBase.GetInstance().GetOAuth2AccessToken());
                Assert.Equal("local.user", AdWebServicesBase.GetInstance().GetUserId());
                // Signing the same user in again with a new token is heard as TokenRefreshed, not
                // as a second LoggedIn.
                AdWebServicesBase.SignIn("local.user", "token-2");
                Assert.True(AdWebServicesBase.SignOut());
                Assert.False(service.IsLoggedIn());
                // A single sign-out produces three events: AboutToLogout, LoggingOut and
                // LoggedOut.
                Assert.Equal(new[] { "LoggedIn", "TokenRefreshed", "AboutToLogout", "LoggingOut", "LoggedOut" }, observer.Heard);
            }
            finally
            {
                Console.SetOut(console);
                // Detaching in finally keeps a failed assertion from leaving the observer on the
                // shared service.
                service.RemoveObserver(observer.GetId());
                Directory.Delete(dir, true);
            }
            // Once the observer is removed, a further sign-in and sign-out add nothing, so the
            // count stays 5.
            AdWebServicesBase.SignIn("local.user", "token-3");
            AdWebServicesBase.SignOut();
            Assert.Equal(5, observer.Heard.Count);
        }
    }
}
