using System;
using System.Collections.Generic;
using log4net;

namespace Autodesk.ExtractorUtility
{
    /// <summary>
    /// An interface presenting the basic convertor functions for RevitExtractionUtility.
    /// RevitExtractionUtility will use this interface to call the drived  classes to process
    /// convert request.
    /// </summary>
    public abstract class Convertor
    {
        private readonly ILog log = LogManager.GetLogger(typeof(Convertor));

        /// <summary>
        /// These counters are incremented without synchronization. If parts are reported from
        /// several threads, the totals can be lost.
        /// </summary>
        private ulong m_SuccessJobs;
        private ulong m_FailJobs;

        public ulong SuccessJobs
        {
            get { return m_SuccessJobs; }
        }

        public ulong FailJobs
        {
            get { return m_FailJobs; }
        }

        public event SubmitJobEvent OnSubmitJob;
        public event StatusRequestEvent OnRequestStatus;

        public abstract void Start();
        public abstract void Stop();

        // Setup the handling for the progress reporting
        protected abstract void ReportProgress(StatusReportMsg report);

        public virtual void ReportPartComplete(string filePath)
        {
            ReportPartComplete(filePath, new Dictionary<string, string>());
        }

        /// <summary>
        /// Duplicate keys in fileProperties make Dictionary.Add throw an ArgumentException.
        /// </summary>
        public virtual void ReportPartComplete(string filePath, params KeyValuePair<string, string>[] fileProperties)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> kv in fileProperties)
            {
                dict.Add(kv.Key, kv.Value);
            }
            ReportPartComplete(filePath, dict);
        }

        public virtual void ReportPartComplete(string filePath, Dictionary<string, string> fileProperties)
        {
            StatusReportMsg msg = MessageFactory.PartComplete(filePath, fileProperties);
            ReportPartStatusChanged(msg);
        }

        public virtual void ReportPartStatusChanged(StatusReportMsg msg)
        {
            // Every message is forwarded first. Only then is it decided whether it counts toward
            // the success or failure totals.
            ReportProgress(msg);
            // Messages starting with DSM_ and AIM reports are forwarded but never counted.
            if (!string.IsNullOrEmpty(msg.Message) && msg.Message.StartsWith("DSM_"))
            {
                // If the DesignScript graphs are traversed, so don't count it as a part success/fail
            }
            else if (msg is AimStatusReportMsg)
            {
                // If the AIM input are exported, so don't count it as a part success/fail
            }
            else
            {
                // If no DesignScript graphs are traversed and there are no AIM inputs, then count it success/fail
                if (msg.ErrorCode == ErrorCodes.NoError)
                {
                    ++m_SuccessJobs;
                }
                else
                {
                    ++m_FailJobs;
                }
            }
        }

        public virtual void ReportCompleted()
        {
            StatusReportMsg msg = MessageFactory.Completed();
            ReportProgress(msg);

            log.Info(string.Format("Success Jobs: {0}, Failed Jobs: {1}",
                m_SuccessJobs,
                m_FailJobs));
        }

        public virtual void ReportError(string message)
        {
            ReportError(message, ErrorCodes.Undefined);
        }

        public virtual void ReportError(string message, ErrorCodes errorCodes)
        {
            StatusReportMsg msg =
                MessageFactory.Error(message, errorCodes);
            ReportProgress(msg);

            log.Info(string.Format("Success Jobs: {0}, Failed Jobs: {1}",
                m_SuccessJobs,
                m_FailJobs));
        }

        protected void FireSubmitJobEvent(SubmitJobMsg job)
        {
            // Reads the event field twice, so a handler removed between the check and the call
            // could leave it null.
            if (OnSubmitJob != null)
                OnSubmitJob(this, job);
        }

        protected void FireStatusRequestEvent(StatusRequestMsg request)
        {
            if (OnRequestStatus != null)
                OnRequestStatus(this, request);
        }
    }
}
