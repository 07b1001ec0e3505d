/*
 * Wraps the HTTP calls for one product session with a survey and engagement service. The
 * constructor fixes SessionId, and Initialize must run first: it builds the shared ProductInfo
 * map, calls Identify to obtain AptrinsicId, then calls SessionInitialize, which sets
 * IsInitialized. SendEvent, Peek and GetConfigurationData return false or an empty set until that
 * flag is true. Each request is a GET whose query map comes from BuildQueryParams or a small
 * literal map, and BuildUrl joins that map into the URL. GetSurveyScriptString turns the same
 * session state into script text.
 */
namespace SentimentSDK.Gainsight
{
    using Serilog;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using Newtonsoft.Json;
    using SentimentSDK.Gainsight;
    using System.Threading.Tasks;
    using System.Net.Http.Headers;

    internal class PxApiWrapper
    {
        private readonly string GainsightUrl;
        private readonly string AutodeskUrl;
        /// <summary>
        /// Null until Initialize runs. After that it holds the four user attributes plus the build
        /// id and session id. SendCustomEvent adds product_dt, so this map goes with every event
        /// and is also serialized by GetSurveyScriptString.
        /// </summary>
        private Dictionary<string, string> ProductInfo { get; set; }
        public string SessionId { get; private set; } = "";
        public bool IsInitialized { get; private set; }
        public bool HasEngagement { get; private set; }
        private readonly string ProductKey = "";
        /// <summary>
        /// Empty until Identify succeeds. While it is empty, BuildQueryParams sends SessionId in
        /// its place for "ai", but Peek always sends this field as it is.
        /// </summary>
        public string AptrinsicId = "";

        public PxApiWrapper(string productKey, string gainsightUrl, string autodeskUrl)
        {
            ProductKey = productKey;
            GainsightUrl = gainsightUrl;
            AutodeskUrl = autodeskUrl;
            // Example: product key "KEY3" gives "KEY3-<unix ms>-<n>". Random.Next's upper bound is
            // exclusive, so n runs from 10000000 to 99999998 and always has eight digits.
            long timestamp = DateTimeOffset.Now.ToUnixTimeMilliseconds();
            int random = new Random().Next(10000000, 99999999);
            SessionId = $"{ProductKey}-{timestamp}-{random}";
        }

        /// <summary>
        ///     Initialize an identification needed for peeking for valid survey.
        /// </summary>
        public async Task<bool> Initialize(string oxygenId, bool adpUnsubscribed, string adpSessionId, string lang, string buildId, string licUsage, string licModel)
        {
            // These four attributes go to Identify as user attributes. ProductInfo copies them and
            // adds two more keys, so the user map and the product map differ.
            var customUserAttr = new Dictionary<string, string>
            {
                { "product_contact_preference_unsubscribed", adpUnsubscribed.ToString() },
                { "product_product_language", lang },
                { "product_entitlement_usage", licUsage },
                { "product_entitlement_model", licModel}
            };

            ProductInfo = new Dictionary<string, string>(customUserAttr);
            ProductInfo["product_build_id"] = buildId;
            ProductInfo["product_adp_session_id"] = adpSessionId;

            LogManager.Log.ForContext<PxApiWrapper>().Debug("Initializing session for user: {UserId}", oxygenId);
            LogManager.Log.ForContext<PxApiWrapper>().Debug("Global Context: {globalContextObect}", ProductInfo);

            // Identify's boolean is not checked, so SessionInitialize runs even when Identify
            // returns false. Any exception from either call is logged, and the method then returns
            // the current IsInitialized.
            try
            {
                await Identify(oxygenId, customUserAttr);
                await SessionInitialize();
            }
            catch (Exception ex)
            {
                LogManager.Log.ForContext<PxApiWrapper>().Error(ex.Message);
            }

            return IsInitialized;
        }

        /// <summary>
        ///     Sends custom event to Gainsight and peeks for valid survey.Framework does not allow Async Out Parameters.
        /// </summary>
        public async Task<bool> SendEvent
        (string commandName,
            Dictionary<string, string> commandAttributes = null)
        {
            LogManager.Log.ForContext<PxApiWrapper>().Debug("USER_EVENT: {commandName} with ATTRIBUTES: {commandAttributes}", commandName, commandAttributes);

            bool success = await SendCustomEvent(commandName, commandAttributes);

            if (success)
            {
                // Peek's result is discarded here. It only records a found survey in
                // HasEngagement, so the return value reflects only whether the event was accepted.
                await Peek();
            }

            return success;
        }

        /// <summary>
        ///     Check for for valid survey and store it locally
        /// </summary>
        internal async Task<bool> HasValidEngagement()
        {
            return await Peek();
        }

        /// <summary>
        /// Returns true only for HTTP 200 with a non-empty body that deserializes to an object. For
        /// any other status, an empty response object takes that status and fails the second check.
        /// A 200 with an empty body leaves pxResponse null.
        /// </summary>
        private async Task<bool> Identify(string oxygenId, Dictionary<string, string> customUserAttributes)
        {
            var queryParams = BuildQueryParams();
            var payload = new IdentifyPayload(oxygenId, customUserAttributes, ProductInfo);

            // Uses Add, so these keys must not already come from BuildQueryParams; a duplicate key
            // would throw ArgumentException.
            queryParams.Add("ep", UrlEncode(payload.GetJsonSerializedString()));
            queryParams.Add("et", PxEventType.Identify);
            PxIdentityResponse pxResponse = null;

            LogManager.Log.ForContext<PxApiWrapper>().Debug("Identify() request started.");

            using (var response = await new HttpClient().GetAsync(BuildGainsightUrl("sdk_command", queryParams)).ConfigureAwait(false))
            using (var content = response.Content)
            {
                LogManager.Log.ForContext<PxApiWrapper>().Debug("Identify() response received with HTTP status code: {StatusCode}.", (int)response.StatusCode);
                var resStr = await content.ReadAsStringAsync();

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    if (!string.IsNullOrEmpty(resStr))
                    {
                        pxResponse = JsonConvert.DeserializeObject<PxIdentityResponse>(resStr);
                    }
                }
                else
                {
                    pxResponse = new PxIdentityResponse();
                }

                if (pxResponse != null)
                {
                    pxResponse.StatusCode = response.StatusCode;
                }

                if (pxResponse != null && pxResponse.StatusCode == HttpStatusCode.OK)
                {
                    // Stored so that later BuildQueryParams calls and Peek send this id instead of
                    // SessionId.
                    AptrinsicId = pxResponse.Ai;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets IsInitialized, which gates every later request, only when the status is 200 and the
        /// body is non-empty and deserializes to a non-null object. The parsed content is otherwise
        /// not used.
        /// </summary>
        private async Task<bool> SessionInitialize()
        {
            var queryParams = BuildQueryParams();
            var payload = new SessionInitializePayload(ProductInfo);

            queryParams.Add("ep", UrlEncode(payload.GetJsonSerializedString()));
            queryParams["et"] = PxEventType.SessionInitialize;

            PxIdentityResponse pxResponse = null;

            LogManager.Log.ForContext<PxApiWrapper>().Debug("SessionInitialize() request started.");

            using (var response = await new HttpClient().GetAsync(BuildGainsightUrl("sdk_command", queryParams)).ConfigureAwait(false))
            using (var content = response.Content)
            {
                LogManager.Log.ForContext<PxApiWrapper>().Debug("SessionInitialize() response received with HTTP status code: {StatusCode}.", (int)response.StatusCode);
                var resStr = await content.ReadAsStringAsync();

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    if (!string.IsNullOrEmpty(resStr))
                    {
                        pxResponse = JsonConvert.DeserializeObject<PxIdentityResponse>(resStr);
                    }
                }
                else
                {
                    pxResponse = new PxIdentityResponse();
                }

                if (pxResponse != null && response.StatusCode == HttpStatusCode.OK)
                {
                    IsInitialized = true;
                    return true;
                }
            }

            return false;
        }

        private async Task<bool> SendCustomEvent(string commandName, Dictionary<string, string> commandAttributes = null)
        {
            // Before Initialize succeeds, ProductInfo can still be null. This guard keeps the
            // product_dt write below from throwing.
            if (!IsInitialized)
            {
                return false;
            }

            var queryParams = BuildQueryParams();
            PxIdentityResponse pxResponse = null;

            // Add product info - e.g.: locale, usage
            queryParams["et"] = PxEventType.CustomEvent;
            queryParams["cet"] = UrlEncode(commandName);
            // Overwrites product_dt on every event, so ProductInfo holds the time of the latest
            // event, and GetSurveyScriptString includes that value.
            ProductInfo["product_dt"] = DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString();

            var payload = new CustomEventPayload(commandAttributes, ProductInfo);

            queryParams["ep"] = UrlEncode(payload.GetJsonSerializedString());

            LogManager.Log.ForContext<PxApiWrapper>().Debug("SendCustomEvent() request started.");

            using (var httpClient = new HttpClient())
            using (var response = await httpClient.GetAsync(BuildGainsightUrl("sdk_command", queryParams)).ConfigureAwait(false))
            using (var content = response.Content)
            {
                LogManager.Log.ForContext<PxApiWrapper>().Debug("SendCustomEvent() response received with HTTP status code: {StatusCode}.", (int)response.StatusCode);
                var resStr = await content.ReadAsStringAsync();

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    if (!string.IsNullOrEmpty(resStr))
                    {
                        pxResponse = JsonConvert.DeserializeObject<PxIdentityResponse>(resStr);
                    }
                }
                else
                {
                    pxResponse = new PxIdentityResponse();
                }

                if (pxResponse != null && response.StatusCode == HttpStatusCode.OK)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only the status code is read. A 200 sets HasEngagement; any other code returns false
        /// without clearing it, so once HasEngagement is true it stays true for this instance.
        /// </summary>
        private async Task<bool> Peek()
        {
            if (!IsInitialized)
            {
                return false;
            }

            // Build params 
            var queryParams = new Dictionary<string, string>
            {
                { "s", UrlEncode(SessionId) },
                { "ai", UrlEncode(AptrinsicId) }
            };

            // The User-Agent from BuildQueryHeaders goes on this client's default headers, which
            // apply to the single request made here.
            var queryHeaders = BuildQueryHeaders();
            var httpClient = new HttpClient();

            if (queryHeaders != null)
            {
                foreach (var header in queryHeaders)
                {
                    httpClient.DefaultRequestHeaders.Add(header.Key, header.Value);
                }
            }

            LogManager.Log.ForContext<PxApiWrapper>().Debug("Peek() request started.");

            using (httpClient)
            using (var response = await httpClient.GetAsync(BuildGainsightUrl("engagements/peek", queryParams)).ConfigureAwait(false))
            {
                LogManager.Log.ForContext<PxApiWrapper>().Debug("Peek() response received with HTTP status code: {StatusCode}.", (int)response.StatusCode);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    HasEngagement = true;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Maps the last digit of the product key to an environment label. Values 0 and 5 to 9 fall
        /// through to "Unknown".
        /// </summary>
        internal string GetBuildEnvironmentString(int buildEnvironment)
        {
            switch (buildEnvironment)
            {
                case 1:
                    return "Production";
                case 2:
                    return "Stage";
                case 3:
                    return "QA";
                case 4:
                    return "Integration";
                default:
                    return "Unknown";
            }
        }


        /// <summary>
        /// With a token, the last character of the product key is read as an environment number and
        /// replaced by 1 in applicationId. For example, key "ABC3" gives applicationId "ABC1" and
        /// environment "QA", while "ABC1" is kept as is and gives "Production". A key not ending in
        /// a digit makes Int32.Parse throw FormatException, and an empty key makes Substring throw.
        /// Without a token, the rules URL uses the standard parameters plus t=CUSTOM_EVENTS.
        /// </summary>
        internal string BuildConfigurationUrl(bool requiresAutodeskEngagementService)
        {
            string url;

            if (requiresAutodeskEngagementService)
            {
                int environmentNumber = Int32.Parse(ProductKey.Substring(ProductKey.Length - 1));
                var productKeyModifiedForProperStatus = environmentNumber == 1 ? ProductKey : $"{ProductKey.Substring(0, ProductKey.Length - 1)}{"1"}";

                var queryParams = new Dictionary<string, string>
                {
                    { "applicationId", productKeyModifiedForProperStatus },
                    { "environment", GetBuildEnvironmentString(environmentNumber) }
                };

                var resource = "Configuration";
                url = BuildJalranixUrl(resource, queryParams);
            }
            else
            {
                var queryParams = BuildQueryParams();
                queryParams.Add("t", "CUSTOM_EVENTS");
                var resource = "engagement/rules";
                url = BuildGainsightUrl(resource, queryParams);
            }

            return url;
        }

        /// <summary>
        /// A non-empty token selects the AutodeskUrl endpoint, sends the token as a Bearer header
        /// and expects a JSON array of names. Otherwise the GainsightUrl rules endpoint is read,
        /// and each customEvents entry contributes its name. The HashSet drops duplicate names. The
        /// set is empty when the wrapper is not initialized, on a non-200 status or on an empty
        /// body. Exceptions from the request or from JSON parsing are not caught here.
        /// </summary>
        public async Task<HashSet<string>> GetConfigurationData(string oAuthToken)
        {
            HashSet<string> response = new HashSet<string>();

            if (!IsInitialized)
            {
                return response;
            }

            bool requiresAutodeskEngagementService = !string.IsNullOrEmpty(oAuthToken);
            var url = BuildConfigurationUrl(requiresAutodeskEngagementService);

            // Self assigned - HTTP request
            var httpRequest = new HttpRequestMessage
            {
                RequestUri = new Uri(url),
                Method = HttpMethod.Get,
            };

            // HTTP Headers
            if (requiresAutodeskEngagementService)
            {
                httpRequest.Headers.Authorization = new AuthenticationHeaderValue("Bearer", oAuthToken);
            }

            LogManager.Log.ForContext<PxApiWrapper>().Debug("GetConfigurationData() request started.");

            using (var response2 = await new HttpClient().SendAsync(httpRequest))
            using (var content = response2.Content)
            {
                LogManager.Log.ForContext<PxApiWrapper>().Debug("GetConfigurationData() response received with HTTP status code: {StatusCode}.", (int)response2.StatusCode);
                var resStr = await content.ReadAsStringAsync();

                if (response2.StatusCode == HttpStatusCode.OK && !string.IsNullOrEmpty(resStr))
                {
                    if (requiresAutodeskEngagementService)
                    {
                        var eventNames = JsonConvert.DeserializeObject<List<string>>(resStr);

                        foreach (var eventName in eventNames)
                        {
                            response.Add(eventName);
                        }
                    }
                    else
                    {
                        var eventsList = JsonConvert.DeserializeObject<PxEngagementConfigResponse>(resStr);

                        if (eventsList != null)
                        {
                            foreach (var customEvent in eventsList.CustomEvents)
                            {
                                response.Add(customEvent.Name);
                            }
                        }
                    }
                }
            }

            LogManager.Log.ForContext<PxApiWrapper>().Debug("Configuration allowed list: {@Response}", response);

            return response;
        }

        /// <summary>
        /// Returns a new map on each call, so callers can add or overwrite keys without affecting
        /// other requests. BuildUrl inserts values exactly as given, so only sc is encoded here,
        /// and ProductKey and SessionId go out as they are.
        /// </summary>
        internal Dictionary<string, string> BuildQueryParams()
        {
            var queryParams = new Dictionary<string, string>
            {
                { "p", ProductKey },
                { "vt", "2" },                                                          // VT - hardcoded on Gainsight side (2 = Web)
                { "v", SessionId },                                                     // ESW session ID
                { "s", SessionId },
                { "ai", string.IsNullOrEmpty(AptrinsicId) ? SessionId : AptrinsicId },  // Gainsight's session ID
                { "rf", "" },
                { "sc", UrlEncode("https://")},
                { "ho", "www.autodesk.com" },
                { "q", "" },
                { "ha", "" },
                { "sch", "430" },
                { "scw", "1440" },
                { "pa", "%2Fproducts%2Finventor%2Foverview" },
                { "pt", "Inventor%20%7C%20Mechanical%20Design%20And%203D%20CAD%20Software%20%7C%20Autodesk" },
                { "cb", "1567727498996-6756" }
            };

            return queryParams;
        }

        internal Dictionary<string, string> BuildQueryHeaders()
        {
            var queryHeaders = new Dictionary<string, string>
            {
                { "User-Agent", "Mozilla/5.0 (Macintosh; Intel Mac OS X 10_14_5) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/76.0.3809.100 Safari/537.36" }
            };

            return queryHeaders;
        }

        internal Dictionary<string, string> BuildJalranixQueryHeaders(string oAuthToken)
        {
            var queryHeaders = new Dictionary<string, string>
            {
                { "Authorization", "Bearer " + oAuthToken }
            };

            return queryHeaders;
        }

        /// <summary>
        /// WebUtility.UrlEncode turns spaces into '+' and escapes reserved characters such as
        /// '&amp;' and '='. This keeps JSON payloads from breaking the query string that BuildUrl
        /// builds by plain concatenation.
        /// </summary>
        internal string UrlEncode(string plainString)
        {
            var encodedString = WebUtility.UrlEncode(plainString);
            return encodedString;
        }

        internal string BuildJalranixUrl(string resource, Dictionary<string, string> queryParams)
        {
            return BuildUrl(AutodeskUrl, resource, queryParams);
        }

        internal string BuildGainsightUrl(string resource, Dictionary<string, string> queryParams)
        {
            return BuildUrl(GainsightUrl, resource, queryParams);
        }

        internal string BuildUrl(string url, string resource, Dictionary<string, string> queryParams)
        {
            var fullUrl = $"{url}{resource}";

            if (queryParams.Count > 0)
            {
                fullUrl += "?";
            }

            int index = 1;

            foreach (var item in queryParams)
            {
                fullUrl += $"{item.Key}={item.Value}";

                if (index < queryParams.Count)
                {
                    fullUrl += "&";
                }

                index++;
            }

            return fullUrl;
        }

        /// <summary>
        /// Produces two script statements in one string. The first is an init call carrying
        /// SessionId and AptrinsicId; the second is a globalContext call with ProductInfo
        /// serialized as a JSON object. Before Initialize, ProductInfo is null and Json.NET writes
        /// null in that place.
        /// </summary>
        public string GetSurveyScriptString()
        {
            string sessionInit = $"aptrinsic('initWithExternalState', '{SessionId}', '{AptrinsicId}');";
            string jsonProductInfo = JsonConvert.SerializeObject(ProductInfo);
            string globalContext = $"aptrinsic('set', 'globalContext', {jsonProductInfo});";

            string wrapper = sessionInit + globalContext;
            return wrapper;
        }
    }

    // EngagementConfigResponse model, used for mapping external config file
    public class PxEngagementConfigResponse
    {
        /// <summary>
        /// GetConfigurationData fills this array in the no-token case and reads only each entry's
        /// Name.
        /// </summary>
        [JsonProperty(PropertyName = "customEvents")]
        public PxCustomEvents[] CustomEvents;


        public class PxCustomEvents
        {
            [JsonProperty(PropertyName = "name")]
            public string Name;
            [JsonProperty(PropertyName = "properties")]
            public string[] Properties;
        }
    }

    internal class PxIdentityResponse
    {
        [JsonProperty(PropertyName = "ai")]
        public string Ai { get; set; }
        /// <summary>
        /// Identify overwrites this with the HTTP status after deserializing, so the value reflects
        /// the response rather than the body.
        /// </summary>
        public HttpStatusCode StatusCode { get; set; }

        /// <summary>
        /// Starting Ai as empty means a reply without an "ai" field leaves AptrinsicId empty rather
        /// than null, and BuildQueryParams then falls back to SessionId.
        /// </summary>
        public PxIdentityResponse()
        {
            this.Ai = "";
        }
    }
}
