/*
 * Fetches the engagement event IDs from the sentiment provider and answers whether a given event
 * ID is among them. The set starts empty, so CheckSendEvent returns false for every ID until
 * Initialize has finished. Product key lookup is passed straight to ProductKeyService.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using SentimentSDK.Gainsight;

namespace SentimentSDK
{
    internal class ConfigurationManager
    {
        /// <summary>
        /// Duplicate IDs from the provider collapse here; IDs build up across calls and are never
        /// removed.
        /// </summary>
        private readonly HashSet<string> _EventIdWhitelist = new HashSet<string>();

        private readonly ISentimentProvider _SentimentProvider;

        public ConfigurationManager(ISentimentProvider provider)
        {
            _SentimentProvider = provider;
        }

        public async Task<bool> Initialize(string oAuthToken)
        {
            return await GetEngagementConfiguration(oAuthToken);
        }

        public bool CheckSendEvent(string EventId)
        {
            if (_EventIdWhitelist.Contains(EventId))
            {
                return true;
            }

            return false;
        }

        internal async Task<bool> GetEngagementConfiguration(string oAuthToken)
        {
            var events = await _SentimentProvider.GetEngagementEvents(oAuthToken);

            foreach (var engagementEvent in events)
            {
                _EventIdWhitelist.Add(engagementEvent);
            }

            // Returns true however many IDs were added, including none.
            return true;
        }

        internal static string GetProductKey(string productIdentifier, int envEnum)
        {
            return ProductKeyService.GetProductKey(productIdentifier, envEnum);
        }
    }
}
