using Autodesk.Analytics.Events;
using Autodesk.Analytics.Core;

namespace Analytics.NET.ADP
{
    /// <summary>
    /// Analytics Factory for Analytics.NET using ADP Provider
    /// </summary>
    public class ADPTrackerFactory : TrackerFactory
    {
        public static readonly string Name = "ADP-Analytics";
        internal IAnalyticsClient Client { get; private set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ADPTrackerFactory() : this(new ADPClient())
        {
        }

        /// <summary>
        /// For internal use only
        /// </summary>
        internal ADPTrackerFactory(IAnalyticsClient adpClient)
        {
            // When incompatible, no trackers are registered and Client stays null, so events
            // routed to this factory have no ADP tracker.
            if (ADPSDKVersioningUtils.AreADPVersionsCompatible)
                {
                    Client = adpClient;
                    Initialize();
                }
            }

        internal void Initialize()
        {
            Register<ApplicationLifeCycleEvent, ApplicationLifeCycleTracker>();
            Register<ExceptionEvent, ExceptionTracker>();
            Register<TimedEvent, TimedTracker>();
            Register<Autodesk.Analytics.Events.AnalyticsEvent, ADPEventTracker>();
            Register<ScreenViewEvent, ScreenTracker>();
            Register<FileOperationEvent, FileTracker>();
        }

        /// <summary>
        /// Name of the factory to be registered.
        /// </summary>
        public override string UniqueName => Name;
    }
}
