using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SentimentSDK
{
    /// <summary>
    ///     A user engagement management platform that allows customer success professionals to improve
    ///     how they manage their prospecting, customer enablement, product adoption, and user experience.
    /// </summary>
    public class SentimentAPI
    {
        #region Additional Delegates

        /// <summary>
        ///     Delegate for the event triggered when the prompt is shown.
        /// Only triggered if <see cref="OnCommand"/>, is triggered.
        /// </summary>
        public delegate void ShowSurveyFunction(SurveyInfo surveyInfo);

        #endregion

        #region Fields

        //Event Processor
        private EventProcessor _eventProcessor;

        //Callback
        private ShowSurveyFunction _surveyFunction;

        #endregion

        #region "Methods"

        /// <summary>
        ///     Initalizes all classes used for additional input to Gainsight.
        /// </summary>
        /// <param name="func"> Callback function to be called if an event happens and a survey is triggered for the user.</param>
        /// <param name="prodLine"> The product the parameters are for.</param>
        /// <param name="userId"> The user accessing the client. Can be any identifier, as long as it is the same every time the user logins (Email, Name, etc). The value for each should be unique per-user. </param>
        /// <param name="prodInfo"> Extra information containing information about the product that the survey will be triggering for. This is only used if Gainsight does not already have this information in their databases.</param>
        /// <param name="buildEnv"> The configuration of the build; Determined at compile-time. Defaults to Production if not included.</param>
        /// <param name="oAuthToken"> FPA authentication token used to retrieve engagements. No-op or blank for non AD applications</param>
        public void Initialize(ShowSurveyFunction func, string prodLine, string userId, ProductInfo prodInfo, BuildEnvironment buildEnv = BuildEnvironment.Production, string oAuthToken = "")
        {
            // The callback is saved before construction so later events use it even if
            // initialization fails.
            _surveyFunction = func;

            try
            {
                // The constructor does file and logger setup synchronously; a failure leaves
                // _eventProcessor null, so later On* calls throw inside their try blocks and only
                // print.
                _eventProcessor = new EventProcessor(prodLine, userId, prodInfo, buildEnv);
                // Started without awaiting; events raised before it finishes are cached and
                // replayed afterward.
                Task.Run(() => _eventProcessor.Initialize(oAuthToken));
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Determines if a valid engagement is available for the current product and user in Gainsight. This can be used to determine if the HTML survey should be downloaded. 
        /// </summary>
        /// <returns>Whether or not the activity or event is eligible for a survey. One of the event codes must exist in Sentiment SDK initial call for a survey to exist.</returns>
        public bool HasValidEngagement()
        {
            // Returns false before Initialize, and also until the background initialization has
            // created the provider.
            if (_eventProcessor == null)
            {
                return false;
            }
            try
            {
                var task = Task.Run(() => _eventProcessor.HasValidEngagement());
                // Blocks the calling thread until the engagement check finishes; faults arrive
                // wrapped in an AggregateException and are caught below.
                task.Wait();
                return task.Result;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return false;
        }

        /// <summary>
        ///     Logs a user’s action, which subsequently triggers a call to Gainsight if all criteria are met.
        /// </summary>
        /// <param name="commandId">The unique identifier of the command or event that was triggered. This would typically be an Application Action command, such as ShowModelTree or ActivateCommandLine.</param>
        /// <param name="props">Additional information defined in the call to Gainsight and stored alongside the event and user information. Could include purchase amounts, etc. Depends on the event and what event parameters are defined in Gainsight.</param>
        public void OnCommand(string commandId, Dictionary<string, string> props)
        {
            try
            {
                var eventObject = new EventData(commandId, props);
                // Fire-and-forget: the returned task is not awaited, so exceptions thrown
                // asynchronously are not caught here.
                _eventProcessor.ProcessEvent(eventObject, _surveyFunction);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        ///     Logs an action if the application is starting up.
        /// </summary>
        /// <param name="props">Additional information defined in the call to Gainsight and stored alongside the event and user information.</param>
        public void OnApplicationStarted(Dictionary<string, string> props)
        {
            try
            {
                var eventObject = new EventData("COMMON.STARTUP", props);
                _eventProcessor.ProcessEvent(eventObject, _surveyFunction);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        ///     Logs an action if the application is closing. Synchronous, as the lifetime of the API will be close to application
        ///     end otherwise.
        /// </summary>
        /// <param name="props">Additional information defined in the call to Gainsight and stored alongside the event and user information.</param>
        public void OnApplicationClosed(Dictionary<string, string> props)
        {
            try
            {
                var eventObject = new EventData("COMMON.SHUTDOWN", props);
                // Waiting here lets the shutdown event finish sending before the host exits.
                Task.Run(() => _eventProcessor.ProcessEvent(eventObject, _surveyFunction)).Wait();

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        #endregion
    }
}
