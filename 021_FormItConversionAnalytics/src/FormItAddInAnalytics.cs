/*
 * Sends usage and error events to an analytics collect endpoint as HTTP hits whose data sits
 * entirely in the query string. Callers use logEvent or logException, or the TrackEvent overloads
 * directly. logException turns an exception into an event whose label holds the message and the
 * frame where it was thrown. TrackEvent sends only when AdWebServicesBase returns an instance
 * whose Environment is not Staging. A client id created on the first sent event lives in a static
 * field and is shared by all later hits in the process.
 */
using System;
using System.Diagnostics;
using System.Collections.Specialized;
using System.Net;
using Autodesk.Revit;

namespace FormItConversionAnalytics
{
    public class FormItAddInAnalytics
    {
        public enum EventActionTypes
        {
            AboutFormItAddIn,
            AXMToRVT,
            SetSiteLocationFailed,
            SetSunSettingsFailed,
            ReloadFamilies,
            RFAToAXM,
            NoSiteLocation,
            Exception,
            AXMToATFXML,
            About,
            AddInError,
            Import,
            ServiceConvert,
            SetSiteLocationWithSunData,
            SetSunSettings
        }
        public enum EventCategoryTypes
        {
            ConvertFileCancelled,
            ConvertFileFailed,
            ConvertFileSuccessful,
            ConvertFileException,
            UITracking,
            Failure,
            General,
            Success,
            UserEvent
        }

        /// <summary>
        /// The collect endpoint that events are posted to: the setting FORMIT_ANALYTICS_COLLECT_URL
        /// (an environment variable), else the address the code names.
        /// </summary>
        public static string CollectUrl = Environment.GetEnvironmentVariable("FORMIT_ANALYTICS_COLLECT_URL") ?? "http://www.google-analytics.com/collect";

        /// <summary>
        /// Empty until the first event passes the Staging check, then reused as the cid of every
        /// hit, so all events from one process group under one client.
        /// </summary>
        private static string globalClientId = "";
        public static void logEvent(EventCategoryTypes eventCategory, EventActionTypes eventAction, string eventLabel = null, string eventValue = null)
        {
            TrackEvent(eventCategory, eventAction, eventLabel, eventValue);
        }

        public static void logException(Exception ex)
        {
            TrackException(ex);
        }

        /// <summary>
        /// Frame 0 of a StackTrace built from an exception is the deepest frame, where it was
        /// thrown. GetFileLineNumber gives 0 when no symbol information is present. The frame count
        /// is sent as the event value, for example "4" for a four-frame trace.
        /// </summary>
        public static void TrackException(Exception ex)
        {
            string exmessage = ex.Message;
            StackTrace stackTrace = new StackTrace(ex, true);
            StackFrame sf = stackTrace.GetFrame(0);
            int line = sf.GetFileLineNumber();
            TrackEvent(EventCategoryTypes.ConvertFileException, EventActionTypes.Exception, String.Format("{0} :: {1} :: Line - {2}", exmessage, sf.ToString(), line), stackTrace.FrameCount.ToString());
        }

        public static void TrackEvent(EventCategoryTypes category, EventActionTypes action)
        {
            TrackEvent(category, action, null, null);
        }

        public static void TrackEvent(EventCategoryTypes eventCategory, EventActionTypes eventAction, string eventLabel, string eventValue)
        {

            // Starts true so that every path not proving a non-Staging instance sends nothing: a
            // null instance leaves it true, and a throwing lookup sets it true again.
            bool skipTracking = true;
            try
            {
                AdWebServicesBase instance = AdWebServicesBase.GetInstance();

                if (null != instance)
                {
                    skipTracking = (instance.Environment == AdWebServicesEnvironment.Staging);
                }
            }
            catch (Exception)
            {
                skipTracking = true;
            }

            if (skipTracking)
            {
                return;
            }

            if (string.IsNullOrEmpty(globalClientId))
                globalClientId = Guid.NewGuid().ToString();

            string gaId = "";

            // assign variable ga id with third party id to track in google analytics
            gaId = "UA-00000000-0";

            // Category and action go in as bare enum names, for example ec=Success&ea=Import, so
            // they need no escaping.
            if (gaId != "")
            {
                // url to post a tracking event
                string url = CollectUrl + "?v=1" +
                    String.Format("&tid={0}", gaId) +
                    String.Format("&cid={0}", globalClientId) +
                    "&an=RCE&av=15.0" +
                    "&t=event" +
                    String.Format("&ec={0}", eventCategory) + //required
                    String.Format("&ea={0}", eventAction);  //required

                // A null or empty label or value leaves its parameter out. Free text is escaped so
                // it cannot break the query string, for example "a b&c" becomes a%20b%26c.
                if (!string.IsNullOrEmpty(eventLabel))
                {
                    url += String.Format("&el={0}", Uri.EscapeDataString(eventLabel));
                }
                if (!string.IsNullOrEmpty(eventValue))
                {
                    url += String.Format("&ev={0}", Uri.EscapeDataString(eventValue));
                }

                // web call to upload data from the url
                PostAnalytics(url);
            }
        }

        /// <summary>
        /// The POST body is an empty form collection because the hit is carried in the URL.
        /// UploadValuesAsync returns at once, so callers do not wait on the network.
        /// </summary>
        public static void PostAnalytics(String url)
        {
            using (var client = new WebClient())
            {
                client.UploadValuesAsync(new Uri(url), "POST", new NameValueCollection() { });
            }
        }
    }//class end
}//namespace end
