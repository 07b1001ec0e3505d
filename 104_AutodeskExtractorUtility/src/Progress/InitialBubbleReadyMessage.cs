using System;
using Autodesk.ExtractorUtility;

namespace Autodesk.ExtractorUtility.Progress
{
    /// <summary>
    ///  <see cref="InitialBubbleReadyMessage"/> represents the path of the initial 3D view.
    /// </summary>
    public class InitialBubbleReadyMessage : IProgressMessage
    {
        public string path { get; set; }
        /// <summary>
        /// The message is this whole object serialized, so renaming or adding public properties
        /// changes what readers receive.
        /// </summary>
        public string GetMessage()
        {
            return JsonSerializer.Stringify(this);
        }
        public string GetTitle()
        {
            return "[[initial-bubble-ready]]:";
        }
    }
}
