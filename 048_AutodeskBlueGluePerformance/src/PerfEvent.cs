/*
 * Models one timed performance measurement. The factory's internal constructor stamps it with run
 * id, version, start time, host address and a fresh GUID. Callers then add a status and string
 * options, and ToString renders every field on one line for the logging data store.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Autodesk.BlueGlue.Performance
{
    /// <summary>
    /// Statuses are stored on the event as the member's name, so renaming a member changes the
    /// persisted status text.
    /// </summary>
    public enum PerfEventStatus
    {
        completed,
        error,
        canceled,
        // failure states the extractor client (049) sets
        FAILURE,
        FAILED,
        EVENT_FAILED,
        Failed
    }

    public class PerfEvent
    {
        /// <summary>
        /// The Options property hands out this same dictionary, so callers can read or change it
        /// directly.
        /// </summary>
        readonly IDictionary<string, string> m_options = new Dictionary<string, string>();

        public string RunId { get; set; }
        public string Cntr { get; set; }
        public string EventId { get; set; }
        public string ParentId { get; set; }
        public long ElapsedTime { get; set; }
        public long StartTime { get; set; }
        public long EndTime { get; set; }
        public string Version { get; set; }
        public string Status { get; private set; }
        public string Ip { get; set; }

        public IDictionary<string, string> Options => m_options;

        /// <summary>
        /// Internal, so events come from PerfEventFactory.CreatePerfEvent. Cntr, ParentId, EndTime
        /// and ElapsedTime keep their defaults until set, and SaveEvent fills in the last two.
        /// </summary>
        internal PerfEvent(string a_runId, string a_version, long a_startTime, string a_ip)
        {
            RunId = a_runId;
            Status = PerfEventStatus.completed.ToString();
            Version = a_version;
            StartTime = a_startTime;
            Ip = a_ip;
            EventId = System.Guid.NewGuid().ToString();
        }

        public void SetError()
        {
            Status = PerfEventStatus.error.ToString();
        }

        public void SetStatus(PerfEventStatus status)
        {
            Status = status.ToString();
        }

        public void SetOption(string a_name, string a_value)
        {
            // Dictionary.Add throws ArgumentException when a_name is already present, so each
            // option name can be set only once per event.
            m_options.Add(a_name, a_value);
        }

        /// <summary>
        /// Returns the string representation of this event.
        /// </summary>
        /// <returns>the string representation of this event</returns>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("PerfEvent");
            str.Append("{m_runId='").Append(RunId).Append('\'');
            str.Append(", m_cntr='").Append(Cntr).Append('\'');
            str.Append(", m_eventId='").Append(EventId).Append('\'');
            str.Append(", m_parentId='").Append(ParentId).Append('\'');
            str.Append(", m_elapsedTime=").Append(ElapsedTime);
            str.Append(", m_startTime=").Append(StartTime);
            str.Append(", m_endTime=").Append(EndTime);
            str.Append(", m_version='").Append(Version).Append('\'');
            str.Append(", m_status='").Append(Status).Append('\'');
            str.Append(", m_ip='").Append(Ip).Append('\'');
            // Options render as comma-joined key=value pairs in dictionary enumeration order, e.g.
            // entries a→1 and b→2 become a=1,b=2.
            str.Append(", options={")
              .Append(string.Join(",", m_options.Select(kv => kv.Key + "=" + kv.Value).ToArray()));
            str.Append('}');
            return str.ToString();
        }
    }
}
