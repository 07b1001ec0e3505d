/*
 * Data shapes that are serialized to JSON for the browser page. There is a base record with an
 * error message and an auto-close flag, an item record for folder listings, and a failure record
 * with a title, body text and help links. NewError turns an exception into a localized message and
 * returns it as a JSON string.
 */
using System;
using Autodesk.DesktopConnector.API;
using Newtonsoft.Json;
using SiteLinker;

namespace SiteLinkerUI
{
    public class JSInteropObject
    {
        [JsonProperty]
        public string Error;
        
        public bool AutoClose;

        public static string NewError(Exception e)
        {
            var ret = new JSInteropObject();
            ret.AutoClose = false;
            // Only a user mismatch asks the page to close by itself. Every other exception gets
            // the generic Desktop Connector message and leaves the window open.
            if (e is SiteLinker.UserMismatchedException)
            {
                ret.Error = SiteLinkerUIResource.UserMismatched;
                ret.AutoClose = true;
            }
            else
            {
                ret.Error = SiteLinkerUIResource.DesktopConnectorError;
            }
            return JsonConvert.SerializeObject(ret);
        }
    }

    public class JSItem:JSInteropObject
    {
        public string Id;
        public string Name;
        public string Path;
        public bool IsContainer;
        public long UpdatedDate;
        public long Version;
        public string CreatedBy;       
    }

    public class JSDCFailure:JSInteropObject
    {
        public string Title;
        public string Content;
        public JSDCFailureHelp[] Helps;

        public class JSDCFailureHelp
        {
            public string Path;
            public string Text;
        }
    }
}
