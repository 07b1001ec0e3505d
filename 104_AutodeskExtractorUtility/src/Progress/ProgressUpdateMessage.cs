/*
 * Reports per-key progress as a flat JSON object under the title [[progress]]:, built by string
 * concatenation in the dictionary's enumeration order; unlike FileReadyMessage, it does not double
 * backslashes.
 */
using System;
using System.Collections.Generic;
using Autodesk.ExtractorUtility;

namespace Autodesk.ExtractorUtility.Progress
{
    public class ProgressUpdateMessage : IProgressMessage
    {
        public Dictionary<string, string> GuidProgressMap { get; set; }
        
        public ProgressUpdateMessage()
        {
            GuidProgressMap = new Dictionary<string, string>();
        }

        /// <summary>
        /// improve the performance. formerly we use string.join which could consume more time.
        /// </summary>
        public string GetMessage()
        {
            string msg = "{";
            int total = GuidProgressMap.Count;
            int last = total - 1;
            int current = -1;
            foreach (var key in GuidProgressMap)
            {
                msg += "\"" + key.Key + "\": \"" + key.Value + "\"";
                // current starts at -1 and is raised before the test, so entry i is compared with
                // last; e.g. two entries give {"g1": "50", "g2": "75"}, and an empty map gives {}.
                current++;
                if (current != last)
                {
                    msg += ", ";
                }
            }
            msg += "}";

            return (msg);
        }
        public string GetTitle()
        {
            return "[[progress]]:";
        }
    }
}
