/*
 * Declares the contract of a journal writer part. Callers can write format strings at several
 * severity levels, report waypoint-keyed string data, report a raw array, or record a named
 * asynchronous event with a callback and an optional timeout.
 */
using System;
using System.Collections.Generic;

namespace CompositionServices.Interfaces
{
    public interface IJournalWriter
    {
        void WriteAddInEvent(string journalFormat, bool reportToAdp, params Object[] args);

        void ReportAdpData(string waypointName, Dictionary<string, string> data);

        void WriteComment(string journalFormat, params Object[] args);

        void WriteFYI(string journalFormat, params Object[] args);

        void WriteError(string journalFormat, params Object[] args);

        void WriteFatalError(string journalFormat, params Object[] args);

        void ReportUIAddinEvent(Array data);

        void WriteAsyncEvent(string eventName, Action callback, int timeOutMilliseconds = -1);
    }
}
