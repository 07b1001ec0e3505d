/*
 * An event for a shown view: its category defaults to "ScreenView", and its action stays
 * "Unknown".
 */
namespace Autodesk.Analytics.Events
{
    public class ScreenViewEvent : AnalyticsEvent
    {
        public ScreenViewEvent(string view)
        {
            ViewName = view;
        }

        public string ViewName { get; set; }

        public override string ToString() => $"ScreenView.{ViewName}";
    }
}
