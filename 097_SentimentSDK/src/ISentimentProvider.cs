/*
 * Declares what a sentiment provider offers: initialize for a user, send events, fetch allowed
 * engagement event names, and check for and return surveys.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SentimentSDK
{
    internal interface ISentimentProvider
    {
        string UserId { get; set; }

        Task<bool> Initialize(string userId, ProductInfo prodInfo);

        Task<bool> SendEvent(EventData args);
        Task<HashSet<string>> GetEngagementEvents(string oAuthToken);
        bool CheckForSurvey();
        Task<bool> HasValidEngagement();
        SurveyInfo GetSurveyUrl();
    }
}
