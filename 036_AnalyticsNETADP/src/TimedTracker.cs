/*
 * Sends timed events in one of two forms depending on the event's state.
 */
using Autodesk.Analytics.Core;
using Autodesk.Analytics.Events;
using System;
using System.Collections.Generic;

namespace Analytics.NET.ADP
{
    internal class TimedTracker : ADPEventTracker
    {
        private void TrackTimedEvent(TimedEvent timedEvent, IAnalyticsClient client)
        {
            client.TrackEvent(timedEvent.Category, timedEvent.VariableName,
                  new Dictionary<string, object> { { "Description", timedEvent.Description }, { "TimeSpan", timedEvent.Time } });
        }

        protected override void Track(IAnalyticsEvent @event, IAnalyticsClient client)
        {
            var timedEvent = this.ValidateInput<TimedEvent>(@event, "@event");

            // Begin and Idle states go through the base tracker (Action with Description and
            // Value). Any other state is sent under VariableName with Description and TimeSpan.
            if (timedEvent.State != ApplicationState.Begin && timedEvent.State != ApplicationState.Idle)
                TrackTimedEvent(timedEvent, client);
            else
                base.Track(timedEvent, client);
        }
    }
}
