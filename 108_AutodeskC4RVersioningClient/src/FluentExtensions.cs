/*
 * Lets a request be started from a LogId. The id is turned into a request name through its
 * LoggingIdAttribute and handed to the client's BuildRequest.
 */
using Autodesk.C4R.Versioning.Client.Logging;
using Autodesk.Extensions;
using Autodesk.Http.Fluent;
using System;

namespace Autodesk.C4R.Versioning.Client
{
    public static class FluentExtensions
    {
        public static ISelectMethod BuildRequest(this IExtendableFluentRestClient client, LogId id)
        {
            Check.IsNotNull(client, nameof(client));
            return client.BuildRequest(id.GetRequestName());
        }

        public static string GetRequestName(this LogId id)
        {
            return Enum<LogId>.ToString<LoggingIdAttribute>(id);
        }
    }
}
