/*
 * Screen views go out with the view name as the event name and no caller attributes, so ADPClient
 * adds only HostName and AppVersion.
 */
using Autodesk.Analytics.Core;
using Autodesk.Analytics.Events;

namespace Analytics.NET.ADP
{
    internal class ScreenTracker : ADPEventTracker
    {
        protected override void Track(IAnalyticsEvent @event, IAnalyticsClient client)
        {
            var screen = this.ValidateInput<ScreenViewEvent>(@event, "@event");

            client.TrackEvent(screen.Category, screen.ViewName);
        }
    }
}
