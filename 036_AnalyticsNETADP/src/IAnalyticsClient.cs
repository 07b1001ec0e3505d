/*
 * Defines the session contract that the trackers call and ADPClient implements; the factory's
 * internal constructor accepts any implementation. The int results are status codes, and ADPClient
 * uses -1 when no session is open.
 */
using Autodesk.Analytics.Core;
using Autodesk.Analytics.Events;
using System.Collections.Generic;

namespace Analytics.NET.ADP
{
    interface IAnalyticsClient
    {
        void Start(ProductInfo prodInfo, UserInfo userInfo, HostContextInfo hostInfo);
        void Stop();
        int OnCrash(uint crashCount = 0, int upTime = 0, int callUpTime = 0, string userGUID = null);
        int TrackEvent(string eventCategory, string eventName, string attrName, object attrValue);
        int TrackEvent(string eventCategory, string eventName,
            Dictionary<string, object> attrbutes = null);
        int TrackFileEvent(int fileSize, string filePath, FileOperationEvent.Actions fileAction);
    }
}
