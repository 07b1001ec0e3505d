using System;
using System.Collections.Generic;
using Autodesk.Revit;
using Autodesk.Revit.SSONET;
using Xunit;

namespace NetSSO.Tests
{
    public class SignInTests
    {
        class RecordingObserver : IAdWebServicesObserver
        {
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

        [Fact]
        public void ObserversHearSignInTokenAndSignOut()
        {
            AdWebServicesBase.SignOut();
            var observer = new RecordingObserver();
            var service = AdWebServicesBase.GetInstance();
            Assert.False(service.IsLoggedIn());
            service.AddObserver(observer);
            try
            {
                AdWebServicesBase.SignIn("local.user", "token-1");
                Assert.True(AdWebServicesBase.GetInstance().IsLoggedIn());
                Assert.Equal("token-1", AdWebServicesBase.GetInstance().GetOAuth2AccessToken());
                Assert.Equal("local.user", AdWebServicesBase.GetInstance().GetUserId());
                AdWebServicesBase.SignIn("local.user", "token-2");
                Assert.True(AdWebServicesBase.SignOut());
                Assert.False(service.IsLoggedIn());
                Assert.Equal(new[] { "LoggedIn", "TokenRefreshed", "AboutToLogout", "LoggingOut", "LoggedOut" }, observer.Heard);
            }
            finally
            {
                service.RemoveObserver(observer.GetId());
            }
            AdWebServicesBase.SignIn("local.user", "token-3");
            AdWebServicesBase.SignOut();
            Assert.Equal(5, observer.Heard.Count);
        }
    }
}
