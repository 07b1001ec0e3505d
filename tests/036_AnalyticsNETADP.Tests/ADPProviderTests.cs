/*
 * Checks that analytics events tracked during a service session reach the SDK's recorded sessions
 * through the ADP tracker factory, and that nothing is recorded while opt-in is off. RunSession
 * registers the factory, starts the service, tracks each event in order and shuts the service
 * down. Each test counts the SDK's sessions beforehand and looks only past that count, because the
 * recorded list is process-wide and keeps sessions from earlier runs.
 */
using System;
using System.Linq;
using Analytics.NET.ADP;
using Autodesk.ADPDesktopSDK;
using Autodesk.ADPDesktopSDK.Facets;
using Autodesk.Analytics.Core;
using Autodesk.Analytics.Events;
using Xunit;

namespace AnalyticsADP.Tests
{
    // The analytics service and the SDK stand-in are process-wide: the tests share one class.
    public class ADPProviderTests
    {
        static void RunSession(params AnalyticsEvent[] events)
        {
            Service.Instance.Register(new ADPTrackerFactory());
            Service.StartUp(new ProductInfo { Name = "Host", AppVersion = "1.2" }, new UserInfo("u1"), new HostContextInfo());
            foreach (var e in events)
                e.Track();
            Service.ShutDown();
        }

        /// <summary>
        /// Single throws if an event has no Component facet or has more than one.
        /// </summary>
        static string Name(Core core) => core.Facets.OfType<Component>().Single().ComponentName;

        [Fact]
        public void TrackedEventsReachTheSdkThroughTheAdpTrackers()
        {
            var ui = new ADPAnalyticsUI();
            ui.SetOptedIn(true);
            Assert.True(ui.IsProviderAvailable());
            // Sessions recorded by earlier tests stay in the list, so only those after this count
            // are examined.
            var before = ADPDesktopSDKAPI.Sessions.Count;

            RunSession(new ScreenViewEvent("Main"),
                new FileOperationEvent { FileSize = 42, FilePath = "/m/a.rvt", FileAction = FileOperationEvent.Actions.Save });

            var session = ADPDesktopSDKAPI.Sessions.Skip(before).Single();
            Assert.False(session.IsOpen);
            Assert.Equal("Host", session.Product.Meta["HostName"]);
            Assert.Equal("u1", session.User.UserInfo.Single().UserId);
            Assert.Equal("DYN.ScreenView.Main", Name(session.Events[0]));
            Assert.Equal("1.2", session.Events[0].Facets.OfType<Component>().Single().Attributes["AppVersion"]);
            Assert.Equal("DYN.FileOperation.Save", Name(session.Events[1]));
            // Besides its save event, the file operation yields a third event. That event carries
            // a Content facet with the path's extension and size, and is scoped as an export.
            var content = session.Events[2].Facets.OfType<Content>().Single();
            Assert.Equal(".rvt", content.ContentType);
            Assert.Equal(42, content.ContentSize);
            Assert.Equal(Core.ScopeEnum.Export, session.Events[2].Scope);
            // The closing lifecycle event is the last one sent before the session is closed.
            Assert.Equal($"DYN.ApplicationLifecycle.{ApplicationState.Complete}", Name(session.Events.Last()));
        }

        [Fact]
        public void WithOptInOffNothingIsSent()
        {
            var ui = new ADPAnalyticsUI();
            ui.SetOptedIn(false);
            Assert.False(ui.IsOptedIn(3, 1));
            // The dialog is shown even while opted out, and the SDK records the language it was
            // given.
            Assert.True(ui.ShowOptInDialog("fr"));
            Assert.Equal("fr", ADPDesktopSDKAPI.DialogsShown.Last());
            var before = ADPDesktopSDKAPI.Sessions.Count;

            RunSession(new ScreenViewEvent("Main"), new ExceptionEvent(new InvalidOperationException("x"), false));

            // Not even an empty session is recorded.
            Assert.Equal(before, ADPDesktopSDKAPI.Sessions.Count);
        }
    }
}
