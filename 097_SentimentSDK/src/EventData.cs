/*
 * Pairs an event ID with its caller-supplied properties; EventCacheData adds the survey callback
 * so that events raised before initialization can be queued and replayed later.
 */
using System.Collections.Generic;

namespace SentimentSDK
{
    internal class EventData
    {
        public EventData(string eventId, Dictionary<string, string> args)
        {
            EventId    = eventId;
            Properties = args;
        }

        public string EventId { get; set; }

        public Dictionary<string, string> Properties { get; set; }
    }

    internal class EventCacheData
    {
        //Event arguments

        public EventData _data;
        //Callback when a survey pops up

        public SentimentAPI.ShowSurveyFunction _surveyFunction;
    }
}
