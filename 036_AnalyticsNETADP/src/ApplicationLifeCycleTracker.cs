/*
 * Turns application lifecycle events into session control on the client. Begin opens the session
 * without sending an event. Idle sends an event. Complete and Exception send their final event and
 * then close the session. Because the client drops events until Start succeeds, a Begin has to
 * arrive first for the other states to be recorded.
 */
using Autodesk.Analytics.Core;
using Autodesk.Analytics.Events;
using System.Collections.Generic;

namespace Analytics.NET.ADP
{
    internal class ApplicationLifeCycleTracker : ADPEventTracker
    {
        private void TrackLifeCycleEvent(ApplicationLifeCycleEvent lifecycle, IAnalyticsClient client)
        {
            // Track current event
            var state = lifecycle.State.ToString();

            // The state's enum name becomes the event name, so an Idle event in category "App" is
            // sent as "DYN.App.Idle".
            client.TrackEvent(lifecycle.Category, state,
                  new Dictionary<string, object>
                  {
                        { "VariableName", lifecycle.VariableName },
                        { "Description", lifecycle.Description },
                        { "TimeSpan", lifecycle.Time }
                  });
        }

        protected override void Track(IAnalyticsEvent @event, IAnalyticsClient client)
        {
            var lifecycle = this.ValidateInput<ApplicationLifeCycleEvent>(@event, "@event");

            switch (lifecycle.State)
            {
                case ApplicationState.Begin:
                    client.Start(lifecycle.Product, lifecycle.User, lifecycle.HostInfo);
                    break;
                case ApplicationState.Idle:
                    TrackLifeCycleEvent(lifecycle, client);
                    break;
                case ApplicationState.Complete:
                    TrackLifeCycleEvent(lifecycle, client);
                    client.Stop();
                    break;
                case ApplicationState.Exception:
                    // Track current exception as a crash
                    client.OnCrash();

                    //Track this lifecycle event
                    TrackLifeCycleEvent(lifecycle, client);
                    client.Stop();
                    break;
                // Any other state is ignored.
                default:
                    break;
            }
        }
    }
}
