using System.Collections.Generic;
using Newtonsoft.Json;

namespace SentimentSDK.Gainsight
{
    internal class GainsightPayload
    {
        /// <summary>
        /// Short JSON names like "gco" are the wire field names and must not change.
        /// </summary>
        [JsonProperty(PropertyName = "gco")]
        public Dictionary<string, string> GlobalContextAttributes;

        public string GetJsonSerializedString()
        {
            // Serializes the runtime object, so derived payload fields such as "usf" or "epr" are
            // included.
            return JsonConvert.SerializeObject(this);
        }
    }
    internal class UserInfoJsonObject
    {
        [JsonProperty(PropertyName = "ide")]
        public string UserId { get; set; } = "";

        [JsonProperty(PropertyName = "customAttributes")]
        public Dictionary<string, string> CustomAttributes { get; set; }
        
        public UserInfoJsonObject(string userId, Dictionary<string, string> customAttributes)
        {
            UserId = userId;
            CustomAttributes = customAttributes;
        }
    }

    /// <summary>
    /// Identify payload: the user ID and custom attributes go under "usf", and context attributes
    /// under "gco".
    /// </summary>
    internal class IdentifyPayload : GainsightPayload
    {
        [JsonProperty(PropertyName = "usf")]
        public UserInfoJsonObject UserField { get; set; }

        public IdentifyPayload(
            string userId, Dictionary<string, string> customAttributes, 
            Dictionary<string, string> globalContextAttributes)
        {
            UserField = new UserInfoJsonObject(userId, customAttributes);
            // Unlike the other payloads, this keeps the caller's dictionary itself, so later
            // changes to it show up in the payload.
            GlobalContextAttributes = globalContextAttributes;
        }
    }
    
    internal class CustomEventPayload : GainsightPayload
    {
        [JsonProperty(PropertyName = "epr")]
        public Dictionary<string, string> CustomAttributes { get; set; }
        
        //Represents an arbitrary event that is not part of an Event Related Feedback (ERF) engagement, but still requires tracking or event information for reporting.
        public CustomEventPayload(Dictionary<string, string> customAttributes, 
            Dictionary<string, string> globalContextAttributes)
        {
            CustomAttributes = customAttributes;
            // The context dictionary is copied, so later changes by the caller do not alter this
            // payload; a null argument throws.
            GlobalContextAttributes = new Dictionary<string, string>(globalContextAttributes);
        }
    }

    internal class SessionInitializePayload : GainsightPayload
    {
        //Contains context information about the SDK session, such as events, product info, user info, etc.
        //Only GCO really needs to be sent with this call.
        //All of the other context information should be good to store on the first call. If a context attribute changes, a new call would be needed with that specific attribute and userID to overwrite that attribute.
        public SessionInitializePayload(Dictionary<string, string> globalContextPayload)
        {
            // Copied for the same reason; a null dictionary makes the constructor throw.
            GlobalContextAttributes = new Dictionary<string, string>(globalContextPayload);
        }
    }

    /// <summary>
    /// Event type names sent to the service; the strings must match what the service expects.
    /// </summary>
    public static class PxEventType
    {
        public static readonly string Identify = "identify";
        public static readonly string SessionInitialize = "sessionInitialized";
        public static readonly string CustomEvent = "custom";
    }
}
