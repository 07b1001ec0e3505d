/*
 * One job input file: its path plus per-file parameters, which start as an empty dictionary.
 */
using System.Collections.Generic;

namespace Autodesk.ExtractorUtility
{
    public class InputFile
    {
        public InputFile()
        {
            Parameters = new Dictionary<string, object>();
        }
        public string Path { get; set; }
        public Dictionary<string, object> Parameters { get; set; }

    }
}
