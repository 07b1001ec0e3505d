/*
 * An exception naming a required service that is unavailable. FromMessage rebuilds it from message
 * text by matching the fixed template, which lets the exception be recognized again from text
 * alone.
 */
using System;
using System.Text.RegularExpressions;

namespace Autodesk.ExtractorUtility
{
    public class RequiredServiceNotAvailableException : AbstractException
    {
        /// <summary>
        /// Do NOT alter this message format.
        /// It is used to recognize <see cref="RequiredServiceNotAvailableException"/>
        /// in a different process.
        /// Check <see cref="FromMessage(string)"/>.
        /// </summary>
        private static string MessageTemplate = "The required service {0} is not available in this instance.";

        private static string UnknownService = "(unknown)";

        public string ServiceName { get; private set; }

        public override ErrorCodes Code { get { return ErrorCodes.RequiredServiceNotAvailable; } }

        public RequiredServiceNotAvailableException(string serviceName) :
            base(string.Format(MessageTemplate, serviceName))
        {
            this.ServiceName = serviceName;
        }

        public static RequiredServiceNotAvailableException FromMessage(string message)
        {
            // Builds a pattern by replacing {0} in the template with a greedy capture. The match
            // is unanchored, so the template may sit inside longer text; e.g. a message naming
            // service Foo in the template gives a ServiceName of Foo.
            Match match = Regex.Match(message, MessageTemplate.Replace("{0}", "(.*)"));
            if (match.Success && match.Groups.Count > 1)
            {
                return new RequiredServiceNotAvailableException(match.Groups[1].Value);
            }
            else
            {
                // Text that does not match the template still produces an exception, with
                // "(unknown)" as its service name.
                return new RequiredServiceNotAvailableException(RequiredServiceNotAvailableException.UnknownService);
            }
        }
    }
}
