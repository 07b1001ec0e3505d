/*
 * Declares callback signatures for part completion, status requests, job submission and part
 * status reports.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Autodesk.ExtractorUtility
{
    /// <summary>
    /// Receives a completed part's path and its file properties as string key-value pairs.
    /// </summary>
    public delegate void PartCompleteDelegate(string path, Dictionary<string, string> fileProps);
    public delegate void StatusRequestEvent(Convertor sender, StatusRequestMsg request);
    public delegate void SubmitJobEvent(Convertor sender, SubmitJobMsg job);
    public delegate void PartStatusChanged(StatusReportMsg msg);
}
