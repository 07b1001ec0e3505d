/*
 * Exercises the process-wide analytics Service with a test tracker factory that registers one
 * recorder for CommandEvent and another for AnalyticsEvent, so each test can see which tracker
 * received which event. Start registers the factory before calling StartUp with product, user and
 * host information and an idle threshold, because registration after StartUp throws. Each test
 * calls ShutDown in a finally block so the next test can start the singleton again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Autodesk.Analytics.Core;
using Autodesk.Analytics.Events;
using Xunit;

namespace Analytics.Tests
{
    // Service is a process-wide singleton: every test starts it and shuts it down.
    public class ServiceTests
    {
        /// <summary>
        /// Keeps every tracked event in arrival order so tests can check first, last and counts.
        /// </summary>
        class Recorder : IEventTracker
        {
            public readonly List<IAnalyticsEvent> Events = new List<IAnalyticsEvent>();
            public void Track(IAnalyticsEvent @event, IEventTrackerFactory factory) => Events.Add(@event);
        }

        /// <summary>
        /// UniqueName "Test" is the name that AddTrackerFactoryFilter uses to find this factory.
        /// </summary>
        class Factory : TrackerFactory
        {
            public readonly Recorder Commands = new Recorder();
            public readonly Recorder Others = new Recorder();
            public Factory()
            {
                Register<CommandEvent>(Commands);
                // Events with no tracker for their own type fall back to this one, as the screen
                // views below show.
                Register<AnalyticsEvent>(Others);
            }
            public override string UniqueName => "Test";
        }

        static Factory Start(TimeSpan idle)
        {
            var factory = new Factory();
            Service.Instance.Register(factory);
            Service.StartUp(new ProductInfo { Name = "P" }, new UserInfo("u"), new HostContextInfo(), idle);
            return factory;
        }

        [Fact]
        public void EventReachesTheTrackerRegisteredForItsType()
        {
            var factory = Start(TimeSpan.FromMinutes(30));
            try
            {
                // The command event reaches only the Commands recorder, exactly once.
                CommandEvent.Create("Open", TimeSpan.FromSeconds(2)).Track();
                new ScreenViewEvent("Main").Track();

                Assert.Equal("Open", Assert.Single(factory.Commands.Events).Action);
                // The screen view falls back to the AnalyticsEvent tracker, after the lifecycle start.
                Assert.IsType<ScreenViewEvent>(factory.Others.Events.Last());
                // StartUp itself tracks the lifecycle Start event before any event from the test.
                Assert.Equal($"ApplicationLifecycle.{ApplicationState.Start}", factory.Others.Events.First().ToString());
            }
            finally
            {
                Service.ShutDown();
            }
            // ShutDown tracks the lifecycle End event, whose Description lists the session's
            // events in order: "Command.Open, ScreenView.Main".
            Assert.Equal($"ApplicationLifecycle.{ApplicationState.End}", factory.Others.Events.Last().ToString());
            Assert.Equal("Command.Open, ScreenView.Main", factory.Others.Events.Last().Description);
        }

        [Fact]
        public void IdleGapLongerThanThresholdIsTrackedAndShortOneIsNot()
        {
            var factory = Start(TimeSpan.FromMilliseconds(300));
            try
            {
                // 800 ms of inactivity exceeds the 300 ms threshold, so tracking A records one
                // Idle event; the gap before B is short, so exactly one idle entry exists.
                Thread.Sleep(800);
                new ScreenViewEvent("A").Track();
                new ScreenViewEvent("B").Track();

                var idle = factory.Others.Events.OfType<TimedEvent>().Where(e => e.VariableName == "Idle").ToList();
                Assert.Single(idle);
                Assert.Equal("Idle", idle[0].Action);
            }
            finally
            {
                Service.ShutDown();
            }
        }

        [Fact]
        public void FilterReturningFalseSkipsTrackerAndEventsBeforeStartUpAreDropped()
        {
            var factory = new Factory();
            Service.Instance.Register(factory);
            // Tracked before StartUp, so it is dropped and never reaches the factory.
            new ScreenViewEvent("Early").Track();
            Assert.Empty(factory.Others.Events);

            // A filter returning false for factory "Test" keeps the service from calling its
            // trackers.
            Service.Instance.AddTrackerFactoryFilter("Test", () => false);
            // No idle threshold is passed here, and the user name is null.
            Service.StartUp(new ProductInfo(), new UserInfo(null), new HostContextInfo());
            try
            {
                new ScreenViewEvent("Late").Track();
                Assert.Empty(factory.Others.Events);
                // Registering a factory once the service has started throws
                // InvalidOperationException.
                Assert.Throws<InvalidOperationException>(() => Service.Instance.Register(new Factory()));
            }
            finally
            {
                Service.ShutDown();
            }
        }
    }
}
