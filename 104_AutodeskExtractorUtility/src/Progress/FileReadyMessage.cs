/*
 * Announces newly available files as a JSON array of quoted paths under the title
 * [[new-files-available]]:, with every backslash doubled afterwards, e.g. paths a\b and c give
 * ["a\\b", "c"]; an empty list gives [].
 */
using System;
using System.Collections.Generic;
using Autodesk.ExtractorUtility;

namespace Autodesk.ExtractorUtility.Progress
{
    public class FileReadyMessage : IProgressMessage
    {
        public List<string> Files { get; set; }
        public FileReadyMessage()
        {
            Files = new List<string>();
        }
        public string GetMessage()
        {
            string msg = "[";
            int total = Files.Count;
            int last = Files.Count - 1;
            for (int i = 0; i < total; i++)
            {
                msg += "\"" + Files[i] + "\"";
                // A comma and space follow every entry except the last.
                if (i != last)
                {
                    msg += ", ";
                }
            }
            msg += "]";

            msg = StringHelper.DoubleSlashes(msg);
            return msg;
        }
        public string GetTitle()
        {
            return "[[new-files-available]]:";
        }
    }
}
