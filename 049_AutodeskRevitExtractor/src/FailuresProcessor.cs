using System.Collections.Generic;
using Autodesk.ExtractorUtility;
using Autodesk.Revit.DB;

namespace Autodesk.RevitExtractor
{
    /// <summary>
    /// The engine's failures processor while the client runs without a UI: it records the text of
    /// every failure, deletes the warnings and lets the operation go on; a failure naming a corrupt
    /// model is kept as the last error.
    /// </summary>
    public sealed class FailuresProcessor : IFailuresProcessor
    {
        public static FailuresProcessor Instance { get; } = new FailuresProcessor();

        private readonly List<string> m_errorMessages = new List<string>();
        private ErrorCodes m_lastError = ErrorCodes.OK;

        private FailuresProcessor() { }

        public IList<string> GetErrorMessages() => m_errorMessages;

        public ErrorCodes GetLastError() => m_lastError;

        public void Dismiss(Document document) { }

        public FailureProcessingResult ProcessFailures(FailuresAccessor data)
        {
            foreach (FailureMessageAccessor failure in data.GetFailureMessages())
            {
                string text = failure.GetDescriptionText() ?? string.Empty;
                m_errorMessages.Add(text);
                if (text.IndexOf("corrupt", System.StringComparison.OrdinalIgnoreCase) >= 0)
                    m_lastError = ErrorCodes.CorruptedModelError;
            }
            data.DeleteAllWarnings();
            return FailureProcessingResult.Continue;
        }
    }
}
