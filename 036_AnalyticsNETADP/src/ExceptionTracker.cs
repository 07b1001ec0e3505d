/*
 * Sends exception events with the description cut to at most 51 lines, as a "Frames" attribute
 * alongside IsFatal.
 */
using Autodesk.Analytics.Core;
using Autodesk.Analytics.Events;
using System.Linq;
using System.Text;
using System;
using System.Collections.Generic;

namespace Analytics.NET.ADP
{
    internal class ExceptionTracker : ADPEventTracker
    {
        protected override void Track(IAnalyticsEvent @event, IAnalyticsClient client)
        {
            var ex = this.ValidateInput<ExceptionEvent>(@event, "@event");
            string exceptionStackTrace = ex.Description;
            // The text is split on Environment.NewLine only, and each kept line is re-terminated
            // by AppendLine. A 60-line trace keeps its first 51 lines, and a 3-line trace keeps
            // all 3 with a trailing newline.
            exceptionStackTrace = exceptionStackTrace.Split(new string[] { Environment.NewLine }, StringSplitOptions.None)
                .Take(51).Aggregate(new StringBuilder(), (s, x) => s.AppendLine(x)).ToString();

            client.TrackEvent(ex.Category, ex.Action,
                  new Dictionary<string, object>
                  {
                        { "Frames", exceptionStackTrace },
                        { "IsFatal", ex.IsFatal }
                  });
        }
    }
}
