/*
 * Turns an exception into text: the type, message and stack trace of the exception and of one
 * level of inner exceptions, joined by separator lines, with the action Exception and a fatal
 * flag.
 */
using System;

namespace Autodesk.Analytics.Events
{
    public class ExceptionEvent : AnalyticsEvent
    {
        System.Exception exception;

        public ExceptionEvent(Exception ex, bool isFatal = true)
        {
            exception = ex;
            // Description starts null, and appending to null yields just the appended text.
            Description += getDescriptionFromException(ex);

            // An AggregateException lists every inner exception; any other exception adds only its
            // direct InnerException, not deeper ones.
            if (ex is AggregateException ae && ae.InnerExceptions != null)
            {
                foreach (var innerException in ae.InnerExceptions)
                {
                    Description = Description + Environment.NewLine +
                                  "=============" + Environment.NewLine;
                    Description += getDescriptionFromException(innerException);
                }
            }
            else
            {
                var inner = ex.InnerException;
                if (inner != null)
                {
                    Description = Description + Environment.NewLine +
                                  "=============" + Environment.NewLine;
                    Description += getDescriptionFromException(inner);
                }
            }
            IsFatal = isFatal;
        }

        private string  getDescriptionFromException(Exception ex)
        {
            // A null exception adds nothing; otherwise the type name comes first, then the message
            // if present, each on its own line.
            if (ex == null)
            {
                return string.Empty;
            }

            var desc = ex.GetType() + Environment.NewLine;
            if (!string.IsNullOrEmpty(ex.Message))
            {
                desc += ex.Message + Environment.NewLine;
            }


            if (!String.IsNullOrEmpty(ex.StackTrace))
            {
                // replace ampersand '&' so CM can handle them
                desc += ex.StackTrace.Replace("&", "");
            }
            return desc;
        }

        public bool IsFatal { get; private set; }

        /// <summary>
        /// No explicit action is ever set on this type, so Action always comes from here.
        /// </summary>
        protected override System.Enum GetAction() => ApplicationState.Exception;

        public override string ToString() => $"Exception:{exception.GetType().Name}";
    }
}
