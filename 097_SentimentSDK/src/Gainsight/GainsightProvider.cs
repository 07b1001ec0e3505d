/*
 * Adapts the PX API wrapper to the sentiment provider interface that the event processor calls.
 * The constructor builds the wrapper from the product key and the configured service addresses.
 * Initialize then identifies the user with the product details. After that, events are sent
 * through the wrapper and engagement event IDs are fetched from it, and survey checks read its
 * HasEngagement flag. Failures in Initialize and SendEvent are logged and returned as false
 * instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SentimentSDK.Gainsight
{
    internal class GainsightProvider : ISentimentProvider
    {
        //Base URL for obtaining survey information
        private readonly string FeedbackUrl;

        public PxApiWrapper apiWrapper; //Our gateway to getting data via PX API calls

        public string UserId { get; set; }

        public GainsightProvider(string productKey, Config config)
        {
            FeedbackUrl = config.FeedbackUrl + "?prodId=" + productKey ;
            apiWrapper = new PxApiWrapper(productKey, config.GainsightUrl, config.AutodeskUrl);
        }

        public bool CheckForSurvey()
        {
            return apiWrapper.HasEngagement;
        }
            
        public Task<bool> HasValidEngagement()
        {
            return apiWrapper.HasValidEngagement();
        }

        public SurveyInfo GetSurveyUrl()
        {
            // Returns null when the wrapper reports no engagement, so callers check CheckForSurvey
            // first or handle null.
            return apiWrapper.HasEngagement ? new SurveyInfo
            {
                SurveyURL = FeedbackUrl,
                SurveyScript = apiWrapper.GetSurveyScriptString()
            } : null;
        }
        
        public async Task<bool> Initialize(string userId, ProductInfo prodInfo)
        {
            try
            {
                //Initialize the PX wrapper.
                return await apiWrapper.Initialize(
                    userId, false, prodInfo.AdpSessionId, prodInfo.Language, 
                    prodInfo.Build, prodInfo.LicenseUsage, prodInfo.LicenseModel);
            }
            catch (Exception e)
            {
                LogManager.Log.ForContext<GainsightProvider>().Error(e.Message);
                return false;
            }
        }

        public async Task<HashSet<string>> GetEngagementEvents(string oAuthToken)
        {
            // Unlike Initialize and SendEvent, this call has no catch, so errors from the wrapper
            // reach the caller.
            return await apiWrapper.GetConfigurationData(oAuthToken);
        }

        public async Task<bool> SendEvent(EventData eventData)
        {
            try
            {
                return await apiWrapper.SendEvent(eventData.EventId, eventData.Properties);
            }

            catch (Exception e)
            {
                LogManager.Log.ForContext<GainsightProvider>().Error(e.Message);
                return false;
            }
        }
    }
}
