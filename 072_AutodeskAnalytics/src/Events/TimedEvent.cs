/*
 * The base for events with a duration: it records a start, an optional end and a state, and
 * reports that state as its action. By default it starts running and is sent when End or Dispose
 * closes it. The alternate constructor builds an event that has already ended.
 */
using System;

namespace Autodesk.Analytics.Events
{
    public class TimedEvent : AnalyticsEvent, IDisposable
    {
        public DateTimeOffset? EndedAt { get; set; }

        public DateTimeOffset StartedAt { get; set; }

        /// <summary>
        /// While the event is running, EndedAt is null, so Time keeps growing against the current
        /// clock.
        /// </summary>
        public virtual TimeSpan Time
        {
            get
            {
                var endAt = EndedAt ?? DateTimeOffset.Now;
                return endAt - StartedAt;
            }
        }

        public ApplicationState State { get; protected set; }

        public string VariableName { get; set; }

        public TimedEvent()
        {
            StartedAt = DateTimeOffset.Now;
            State = ApplicationState.Start;
        }

        public TimedEvent(TimeSpan time)
        {
            EndedAt = DateTimeOffset.Now;
            State = ApplicationState.End;
            StartedAt = EndedAt.Value - time;
        }

        public void End()
        {
            EndedAt = DateTimeOffset.Now;
            State = ApplicationState.End;

            Track();
        }
        
        protected override System.Enum GetAction() => State;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            // Only a running event is ended here, so Dispose after End does not send a second
            // time.
            if (State == ApplicationState.Start)
            {
                End();
            }
        }
        public override string ToString() => $"{Category}.{VariableName}";
    }
}
