using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using Autodesk.Http;
using Autodesk.Http.Fluent;

namespace ModelBrowserDB
{
    /// <summary>
    /// Shared checks for web request tasks. Every failure is written to the journal with a
    /// "Collaborate: " prefix, and the method returns false instead of throwing.
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// Checks whether a task failed, including faulted and was cancelled tasks, logging status updates
        /// </summary>
        /// <typeparam name="TResponse">The task's response that derives from RestResponse</typeparam>
        /// <param name="caller">Name of the calling method</param>
        /// <param name="action">Description of the action that was taken for the task</param>
        /// <param name="task">Task that returns a response</param>
        private static bool CheckTaskSuccess<TResponse>(string caller, string action, Task<TResponse> task) where TResponse : class
        {
            // Cancellation is checked first. A cancelled task is not faulted, so it needs its own
            // branch and message.
            if (task.IsCanceled)
            {
                JournalCollaborationStatus(caller, "Unable to " + action + ", request cancelled.");

                return false;
            }

            if (task.IsFaulted)
            {
                // Check if task failed, and log inner exception message as possible
                if (task.Exception != null)
                {
                    // The task's AggregateException wraps the real error. Its own message only
                    // says that one or more errors occurred.
                    Exception exception = task.Exception;

                    if (task.Exception.InnerException != null)
                    {
                        // Fox bad auth token/login use this inner exception message which is more useful
                        // e.g.  One or more errors occurred. (Access denied: The auth token is most likely expired or invalid.)
                        exception = task.Exception.InnerException;
                    }

                    // The journal line includes the exception's full type name so that kinds of
                    // failure can be told apart, e.g. "Unable to publish ...,
                    // System.Net.Http.HttpRequestException: '...'".
                    JournalCollaborationStatus(caller, "Unable to " + action + ", " + exception.GetType().FullName + ": '" + exception.Message + "'");
                }
                else
                {
                    JournalCollaborationStatus(caller, "Unable to " + action + ", task fauled.");
                }


                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if a fluent request has succeeded, logging status updates
        /// </summary>
        /// <typeparam name="TResponse">A response that derives from IJsonResponse</typeparam>
        /// <param name="caller">Name of the calling method</param>
        /// <param name="action">Description of the action that was taken for the task</param>
        /// <param name="task">Task that returns a response</param>
        public static bool CheckFluentRequestSuccess<T>(string caller, string action, string correlationId, Task<T> task) where T : RestResponse
        {
            // Task-level failures are logged and handled first. After this, reading Result cannot
            // throw because the task is known to have completed.
            if (!CheckTaskSuccess(caller, action, task))
            {
                return false;
            }

            T response = task.Result;

            if (response != null)
            {
                if (!response.IsSuccessStatusCode)
                {
                    // The caller's correlation id is added to the message only when one is given,
                    // so the failed request can be matched to its server-side record.
                    if (!string.IsNullOrWhiteSpace(correlationId))
                    {
                        JournalCollaborationStatus(caller, string.Format("CorrelationId: {0} - Unable to {1}, status is {2}.", correlationId, action , response.StatusCode));
                    }
                    else
                    {
                        // A null, empty or whitespace correlation id gives a message with no
                        // "CorrelationId" part.
                        JournalCollaborationStatus(caller, string.Format("Unable to {0}, status is {1}." , action, response.StatusCode));
                    }
                    return false;
                }
            }
            else
            {
                // Normally never should reach here
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if a fluent request has succeeded, logging status updates
        /// </summary>
        /// <typeparam name="TResponse">A response that derives from IJsonResponse</typeparam>
        /// <param name="caller">Name of the calling method</param>
        /// <param name="action">Description of the action that was taken for the task</param>
        /// <param name="task">Task that returns a response</param>
        public static bool CheckRequestSuccess<TResponse>(string caller, string action, Task<TResponse> task) where TResponse : class
        {
            if (!CheckTaskSuccess(caller, action, task))
            {
                return false;
            }

            // The task is known not to be cancelled or faulted here, so Result returns without
            // blocking.
            TResponse response = task.Result;

            if (response != null)
            {
                // Only RestServiceResponse exposes a status code. Any other non-null response type
                // is treated as success without a status check.
                Autodesk.Bcg.Net.Http.RestServiceResponse restServiceResponse = response as Autodesk.Bcg.Net.Http.RestServiceResponse;

                if (restServiceResponse != null) 
                {
                    if (!restServiceResponse.IsSuccessStatusCode)
                    {
                        // The correlation id comes from the response's originating request
                        // metadata. If either the request or the metadata is missing, the shorter
                        // message is logged.
                        if (restServiceResponse.Request != null && restServiceResponse.Request.Metadata != null) 
                        {
                            JournalCollaborationStatus(caller, string.Format("CorrelationId: {0} - Unable to {1}, status is {2}.", restServiceResponse.Request.Metadata.CorrelationId, action, restServiceResponse.StatusCode));
                        }
                        else 
                        {
                            JournalCollaborationStatus(caller, string.Format("Unable to {0}, status is {1}.", action, restServiceResponse.StatusCode));
                        }

                        return false;
                    }
                }
            }
            else
            {
                // Normally never should reach here
                return false;
            }

            return true;
        }

        /// <summary>
        /// Prints status message to the journal window with "Collaborate: " prefix and the caller and caller's message
        /// </summary>
        /// <param name="callersName">Caller's name</param>
        /// <param name="message">Caller's message</param>
        public static void JournalCollaborationStatus(string callersName, string message)
        {
            // Every collaboration message goes through here, so the journal prefix format is set
            // in one place.
            UIFrameworkServices.JournalService.outputComment("Collaborate: " + callersName + ": " + message);
        }
        /// <summary>
        /// Serializes o as type T with DataContractJsonSerializer and returns the JSON text.
        /// </summary>
        public static string convertJSON(Type T, Object o)
        {
            MemoryStream stream1 = new MemoryStream();
            DataContractJsonSerializer ser = new DataContractJsonSerializer(T);
            ser.WriteObject(stream1, o);
            // The stream has to be rewound after writing, otherwise ReadToEnd starts at the end
            // and returns an empty string.
            stream1.Position = 0;
            using (StreamReader sr = new StreamReader(stream1))
            {
                var str = sr.ReadToEnd();
                // DataContractJsonSerializer writes dates as "\/Date(ms)\/". Removing the wrapper
                // leaves the bare number, e.g. "\/Date(1500000000000)\/" becomes 1500000000000,
                // still inside its quotes.
                var fixedDates = str.Replace(@"\/Date(", "").Replace(@")\/", ""); // remove "date" wrapper from response.
                return fixedDates;
            }
        }
    }
}
