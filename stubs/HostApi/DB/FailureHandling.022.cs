// Stand-in for the host API's failure handling of a transaction (Autodesk.Revit.DB.FailureHandlingOptions,
// IFailuresPreprocessor, FailuresAccessor, FailureMessageAccessor, FailureProcessingResult, FailureSeverity).
// At a commit the failures posted since the last commit are handed to the transaction's preprocessor;
// the warnings it deletes are dropped from the document's posted failures.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum FailureProcessingResult { Continue = 0, ProceedWithRollBack = 1, ProceedWithCommit = 2, WaitForUserInput = 3 }

    public interface IFailuresPreprocessor
    {
        FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor);
    }

    public partial class FailureHandlingOptions
    {
        internal bool ClearAfterRollback { get; private set; }
        internal IFailuresPreprocessor Preprocessor { get; private set; }
        public FailureHandlingOptions SetClearAfterRollback(bool clearAfterRollback) { ClearAfterRollback = clearAfterRollback; return this; }
        public FailureHandlingOptions SetFailuresPreprocessor(IFailuresPreprocessor preprocessor) { Preprocessor = preprocessor; return this; }
        public IFailuresPreprocessor GetFailuresPreprocessor() => Preprocessor;
    }

    public partial class FailureMessageAccessor
    {
        internal FailureMessageAccessor(FailureMessage message) { Message = message; }
        internal FailureMessage Message { get; }
        public FailureDefinitionId GetFailureDefinitionId() => Message.GetFailureDefinitionId();
        public string GetDescriptionText() => Message.Description;
    }

    public partial class FailuresAccessor
    {
        private readonly Document m_document;
        private readonly List<FailureMessage> m_messages;
        internal FailuresAccessor(Document document, List<FailureMessage> messages) { m_document = document; m_messages = messages; }

        public Document GetDocument() => m_document;
        public IList<FailureMessageAccessor> GetFailureMessages() => m_messages.Select(m => new FailureMessageAccessor(m)).ToList();

        public void DeleteWarning(FailureMessageAccessor failure)
        {
            m_messages.Remove(failure.Message);
            m_document.PostedFailures.Remove(failure.Message);
        }

        /// <summary>Removes every warning (the stand-in's failures are all warnings).</summary>
        public void DeleteAllWarnings()
        {
            foreach (FailureMessage m in m_messages) m_document.PostedFailures.Remove(m);
            m_messages.Clear();
        }
    }

    public partial class Transaction
    {
        private FailureHandlingOptions m_failureOptions = new FailureHandlingOptions();

        public FailureHandlingOptions GetFailureHandlingOptions() => m_failureOptions;
        public void SetFailureHandlingOptions(FailureHandlingOptions options) { m_failureOptions = options ?? new FailureHandlingOptions(); }

        /// <summary>Hands the failures posted since the last commit to the preprocessor.</summary>
        private void PreprocessFailures()
        {
            List<FailureMessage> posted = m_document.PostedFailures.Skip(m_document.FailuresProcessed).ToList();
            if (posted.Count > 0 && m_failureOptions.Preprocessor != null)
                m_failureOptions.Preprocessor.PreprocessFailures(new FailuresAccessor(m_document, posted));
            m_document.FailuresProcessed = m_document.PostedFailures.Count;
        }
    }

    public partial class Document
    {
        /// <summary>How many of the posted failures a commit has processed.</summary>
        internal int FailuresProcessed { get; set; }
    }
}
