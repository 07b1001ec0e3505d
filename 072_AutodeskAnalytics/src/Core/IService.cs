/*
 * Contracts for the tracking pipeline: an event that can send itself, a factory registered under a
 * unique name that picks a tracker for each event, the tracker that sends it, and an opt-in UI
 * contract.
 */
using Autodesk.Analytics.Events;
using System;

#region Events

namespace Autodesk.Analytics.Core
{
    public interface IAnalyticsEvent
    {
        string Description
        {
            get;
            set;
        }

        string Action { get; }

        string Category
        {
            get;
            set;
        }

        int? Value
        {
            get;
            set;
        }

        void Track();
    }
}

#endregion Events

#region Services

namespace Autodesk.Analytics.Core
{
    public interface IEventTracker
    {
        /// <summary>
        /// Service passes in the factory that produced this tracker, so one tracker can tell which
        /// factory selected it.
        /// </summary>
        void Track(IAnalyticsEvent @event, IEventTrackerFactory factory);
    }

    public interface IEventTrackerFactory
    {
        string UniqueName
        {
            get;
        }

        /// <summary>
        /// Returning null makes Service skip this factory for the event.
        /// </summary>
        IEventTracker CreateTracker(IAnalyticsEvent @event);
    }

    public interface IAnalyticsUI
    {
        bool ShowOptInDialog(string lang = "en", bool isDuringAppStartup = false, System.IntPtr? parentWindow = null);
        bool IsOptedIn();
        bool IsOptedIn(int numRetries, int sleepDuration);
        void SetOptedIn(bool val);
        bool IsProviderAvailable();
    }
}

#endregion Services
