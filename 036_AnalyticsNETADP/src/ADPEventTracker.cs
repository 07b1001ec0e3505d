/*
 * Base tracker for the provider: the public Track checks that the factory is an ADPTrackerFactory,
 * takes its client, and dispatches to the virtual Track that subclasses override per event type.
 * Exceptions from that inner call are swallowed, but a failed factory check propagates to the
 * caller.
 */
using Autodesk.Analytics.Core;
using Autodesk.Analytics.Events;
using System;
using System.Collections.Generic;

namespace Analytics.NET.ADP
{
    internal class ADPEventTracker : IEventTracker
    {
        public void Track(IAnalyticsEvent @event, IEventTrackerFactory factory)
        {
            var adpFactory = this.ValidateInput<ADPTrackerFactory>(factory, nameof(factory));

            try
            {
                Track(@event, adpFactory.Client);
            }
            catch (Exception e)
            {

            }
        }

        protected virtual void Track(IAnalyticsEvent @event, IAnalyticsClient client)
        {
            // The default sends Category as the event category and Action as its name, with
            // Description and Value as attributes.
            client.TrackEvent(@event.Category, @event.Action,
                  new Dictionary<string, object> { { "Description", @event.Description }, { "Value", @event.Value } });
        }

        protected T ValidateInput<T>(object input, string argName)
        {
            // A null input reaches the ArgumentException; an input of another type fails at this
            // cast instead.
            var adpFactory = (T)input;
            if (adpFactory == null)
            {
                throw new ArgumentException(string.Format("{0} type expected", typeof(T).Name), argName);
            }

            return adpFactory;
        }
    }
}
