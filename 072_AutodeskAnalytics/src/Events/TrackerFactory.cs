/*
 * A tracker factory that maps event types to trackers. CreateTracker walks from the event's
 * runtime type up through its base classes and returns the first registered tracker. When none is
 * found, it returns a shared do-nothing tracker, so Service never receives null from it.
 */
using System;
using System.Collections.Generic;
using Autodesk.Analytics.Core;

namespace Autodesk.Analytics.Events
{
    public abstract class TrackerFactory : IEventTrackerFactory
    {
        static readonly IEventTracker DefaultTracker = new NullTracker();
        public abstract string UniqueName { get; }

        public void Register<Event, Tracker>()
            where Event : IAnalyticsEvent
            where Tracker : IEventTracker, new()
        {
            Register<Event>(new Tracker());
        }

        /// <summary>
        /// Dictionary.Add throws if a tracker is already registered for the type.
        /// </summary>
        public void Register<Event>(IEventTracker tracker)
            where Event : IAnalyticsEvent
        {
            var evt = typeof (Event);
            trackers.Add(evt, tracker);
        }

        public virtual IEventTracker CreateTracker(IAnalyticsEvent @event)
        {
            if (@event == null)
            {
                throw new ArgumentNullException("@event");
            }

            return FindTrackerOfType(@event.GetType());
        }

        /// <summary>
        /// Example: with only AnalyticsEvent registered, a CommandEvent falls back through
        /// TimedEvent to AnalyticsEvent. Reaching object stops the search. Only base classes are
        /// followed, so a tracker registered for an interface type is never found.
        /// </summary>
        private IEventTracker FindTrackerOfType(Type type)
        {
            if (!typeof(IAnalyticsEvent).IsAssignableFrom(type))
            {
                return DefaultTracker;
            }

            IEventTracker tracker;
            if (!trackers.TryGetValue(type, out tracker))
            {
                return FindTrackerOfType(type.BaseType);
            }

            return tracker;
        }

        private Dictionary<Type, IEventTracker> trackers =
            new Dictionary<Type, IEventTracker>();
        private class NullTracker : IEventTracker
        {
            public void Track(IAnalyticsEvent @event, IEventTrackerFactory factory)
            {
            }
        }
    }
}
