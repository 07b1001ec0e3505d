/*
 * The session-wide timed event owned by Service: it measures uptime under the variable "Uptime",
 * carries product, user, host context and a fresh session GUID, and keeps the names of the last 20
 * events tracked through Service. Each such event also restarts an internal IdleEvent, which sends
 * an Idle event only when the gap since the previous activity exceeded the threshold. Exceptions
 * set the state to Exception or Crash and send both an ExceptionEvent and the lifecycle itself.
 * Disposing flushes the idle timer and then ends the session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Analytics.Core;

namespace Autodesk.Analytics.Events
{
    public class ApplicationLifeCycleEvent : TimedEvent
    {
        public static readonly string LifeCycleCategory = "ApplicationLifecycle";
        public static readonly string UptimeVariable = "Uptime";

        [Obsolete("This constructor is obsoleted, please use the other version")]
        public ApplicationLifeCycleEvent(ProductInfo product, UserInfo user, TimeSpan idleThreshold)
        {
            VariableName = UptimeVariable;
            Product = product;
            User = user;
            SessionId = Guid.NewGuid().ToString();
            idle = new IdleEvent(idleThreshold);
            Category = LifeCycleCategory;
        }

        /// <summary>
        /// Like the obsolete constructor but also stores HostInfo; the category set here replaces
        /// the one derived from the type name, and the state starts as Start, so the first Track
        /// reports the session start.
        /// </summary>
        public ApplicationLifeCycleEvent(ProductInfo product, UserInfo user, HostContextInfo hostContextInfo, TimeSpan idleThreshold)
        {
            VariableName = UptimeVariable;
            Product = product;
            User = user;
            SessionId = Guid.NewGuid().ToString();
            HostInfo = hostContextInfo;
            idle = new IdleEvent(idleThreshold);
            Category = LifeCycleCategory;
        }

        public void OnException(Exception ex, bool isFatal)
        {
            // A non-fatal exception leaves the session running in state Exception; a fatal one
            // sets Crash and stamps EndedAt, which freezes Uptime at the moment of the crash.
            State = ApplicationState.Exception;
            if (isFatal)
            {
                State = ApplicationState.Crash;
                EndedAt = DateTimeOffset.Now;
            }

            // The ExceptionEvent goes through Service first, so its name is already in the recent
            // list when the lifecycle's description is built.
            new ExceptionEvent(ex, isFatal).Track();
            Track();
        }

        public override void Track()
        {
            // The guard matters because Aggregate throws on an empty queue; otherwise Description
            // becomes the recent names joined by ", ", and with no events it keeps its previous
            // value.
            if (eventCount > 0)
            {
                Description = recentEvents.Aggregate((x, y) => $"{x}, {y}");
            }

            base.Track();
        }

        /// <summary>
        /// Reports the current state rather than an explicit action.
        /// </summary>
        public override string Action => State.ToString();

        public ProductInfo Product { get; private set; }
        public UserInfo User { get; private set; }

        public HostContextInfo HostInfo { get; set; }

        public string SessionId { get; private set; }

        /// <summary>
        /// Skips the lifecycle itself (by reference, since Equals is not overridden) and idle
        /// events, so neither enters the recent list or restarts the idle timer.
        /// </summary>
        internal void OnEvent(IAnalyticsEvent @event)
        {
            if (Equals(@event) || @event is IdleEvent)
                return;

            // eventCount keeps counting past 20; from the 21st event on, the oldest name is
            // dequeued, so the queue holds at most 20.
            if (eventCount++ >= 20)
                recentEvents.Dequeue();

            var eventName = "";
            var ae = @event as AnalyticsEvent;
            if (ae != null)
            {
                eventName = ae.ToString();
            }
            else
                eventName = $"{@event.Category}.{@event.Action}";

            recentEvents.Enqueue(eventName);
            // If more than the threshold passed since the last event, an Idle event goes out
            // first, and then the idle timer restarts from now.
            idle.Track();
        }

        public override string ToString() => $"{Category}.{Action}";

        readonly IdleEvent idle;

        private int eventCount;
        private readonly Queue<string> recentEvents = new Queue<string>();
        protected override void Dispose(bool disposing)
        {
            if (!disposing)
                return;
            // Idle is flushed before base.Dispose ends the session, so a final idle period is
            // reported before the End event.
            idle.Dispose();       
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Times the gap between tracked events; the base constructor's StartedAt marks the start of
    /// the first gap.
    /// </summary>
    class IdleEvent : TimedEvent
    {
        private readonly TimeSpan threshold;

        public IdleEvent(TimeSpan threshold)
        {
            this.threshold = threshold;
            Category = ApplicationLifeCycleEvent.LifeCycleCategory;
            State = ApplicationState.Idle;
            VariableName = ApplicationState.Idle.ToString();
        }

        /// <summary>
        /// Sends only when the gap exceeds the threshold, for example 45 minutes against the
        /// 30-minute default; in every case the next gap starts now.
        /// </summary>
        public override void Track()
        {
            if (Time > threshold)
            {
                base.Track();
            }

            StartedAt = DateTimeOffset.Now;
        }

        public TimeSpan Threshold => threshold;

        /// <summary>
        /// Stamps EndedAt to measure the final gap, sends it if over threshold, and sets End
        /// without calling base.Dispose, so End() is not run for the idle event.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposing)
                return;
            EndedAt = DateTimeOffset.Now;
            if (Time > threshold)
            {
                base.Track();
            }
            State = ApplicationState.End;
        }
        public override string ToString() => $"Idle:{(int)Time.TotalSeconds}s";
    }
}
