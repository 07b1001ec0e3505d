/*
 * String status codes stored in StatusReportMsg.Code by MessageFactory, e.g. ERROR for error
 * reports and PART_COMPLETE, COMPLETED or CLOSING_RVT for their matching factory methods.
 */
namespace Autodesk.ExtractorUtility
{
    public static class ConvertorStatus
    {
        public const string READY = "READY";
        public const string STARTED = "STARTED";
        public const string WORKING = "WORKING";
        public const string CLOSING_RVT = "CLOSING_RVT";
        public const string COMPLETED = "COMPLETED";
        public const string ERROR = "ERROR";
        public const string PART_COMPLETE = "PART_COMPLETE";
        public const string TIMEOUT = "TIMEOUT";
    }
}
