using System.Collections.Generic;
using System.Threading.Tasks;
using SentimentSDK.Gainsight;

namespace SentimentSDK
{
    internal class EventProcessor
    {
        private ISentimentProvider sentimentProvider;
        private ConfigurationManager configurationManager;

        private readonly ProductConfig _prodConfig;
        private readonly ProductInfo _prodInfo;

        //Queue of events waiting to be processed, built when events are sent before the SDK is initialized.
        private readonly Queue<EventCacheData> _eventCache;

        //Constructor, takes in Product Line and the build environment.

        public EventProcessor(string prodLine, string userId, ProductInfo prodInfo, BuildEnvironment buildEnv)
        {
            _prodInfo = prodInfo;
            _eventCache = new Queue<EventCacheData>();
            _prodConfig = new ProductConfig(prodLine, buildEnv, userId);
            // ProductConfig may have replaced the environment from Config.json, so the key must be
            // derived from its value, not the argument.
            buildEnv = _prodConfig.BuildEnv;
            var productKey = ConfigurationManager.GetProductKey(prodLine, (int)buildEnv);
            // ProductConfig keeps only the first key it is given; later Initialize calls are
            // ignored.
            _prodConfig.Initialize(productKey);
        }

        private EventProcessor()
        {
        }

        //Initialization method; As it checks for configuration information, it must be asynchronous.

        public async Task Initialize(string oAuthToken)
        {
            // A second Initialize call returns here once the provider exists, so the provider and
            // whitelist are built only once.
            if (sentimentProvider != null) {
                return;
            }

            sentimentProvider = new GainsightProvider(_prodConfig.GetProductKey(), _prodConfig.GetAppConfig());
            await sentimentProvider.Initialize(_prodConfig.GetUserId(), _prodInfo);

            var manager = new ConfigurationManager(sentimentProvider);
            // Cached events are replayed only after the whitelist is loaded, otherwise every
            // replayed event would fail the whitelist check.
            await Task.Run(() => manager.Initialize(oAuthToken));
            configurationManager = manager;
            ProcessCachedEvents();
        }

        //Process a new event
        //Takes in all event properties, including event ID and any necessary arguments.

        public async Task<bool> ProcessEvent(EventData data, SentimentAPI.ShowSurveyFunction surveyFunction)
        {
            //Check that the SDK is initialized.
            if (configurationManager != null)
            {
                //Check if event should be forwarded to Gainsight
                var sendEvent = configurationManager.CheckSendEvent(data.EventId);

                if (sendEvent)
                {
                    //Pass event to provider(s)
                    await sentimentProvider.SendEvent(data);
                }

                else
                {
                    // Events not in the whitelist are dropped without a survey check.
                    return false;
                }

                if (sentimentProvider.CheckForSurvey())
                {
                    LogManager.Log.ForContext<EventProcessor>().Debug("Survey callback invoked.");
                    surveyFunction(sentimentProvider.GetSurveyUrl());
                }

                return true;
            }

            // Until configurationManager exists, events are queued with their callback and the
            // call reports false.
            _eventCache.Enqueue(new EventCacheData
            {
                _data = data,
                _surveyFunction = surveyFunction
            });

            return false;
        }

        //Check if there is a valid engagement.
        //This occurs before a call to initialize, but shouldn't call to Gainsight on it's own.
        public async Task<bool> HasValidEngagement()
        {
            if (sentimentProvider == null)
            {
                return false;
            }

            return await sentimentProvider.HasValidEngagement();
        }

        //Called when configuration information is retrieved.
        private async void ProcessCachedEvents()
        {
            LogManager.Log.ForContext<EventProcessor>().Debug("Processing cached events.");
            // Each dequeued event goes back through ProcessEvent; since configurationManager is
            // set by now, it is sent or dropped rather than re-queued.
            while (_eventCache.Count > 0)
            {
                var e = _eventCache.Dequeue();
                await ProcessEvent(e._data, e._surveyFunction);
            }
        }
    }
}
