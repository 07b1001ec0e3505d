// Stand-in for the host API's transactions (Autodesk.Revit.DB.Transaction): changes to the document are
// made between Start and Commit; RollBack restores the elements as they were at Start.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum TransactionStatus { Uninitialized, Started, RolledBack, Committed, Pending, Error, Proceed }

    public partial class Transaction : IDisposable
    {
        private readonly Document m_document;
        private Dictionary<long, KeyValuePair<Element, object[]>> m_snapshot;
        private TransactionStatus m_status = TransactionStatus.Uninitialized;

        public Transaction(Document document) : this(document, "") { }

        public Transaction(Document document, string name)
        {
            m_document = document ?? throw new Exceptions.ArgumentException("The document is null.");
            Name = name ?? "";
        }

        private string Name { get; set; }
        public string GetName() => Name;
        public void SetName(string name) => Name = name;
        public TransactionStatus GetStatus() => m_status;
        public bool HasStarted() => m_status == TransactionStatus.Started;
        public bool HasEnded() => m_status == TransactionStatus.Committed || m_status == TransactionStatus.RolledBack;

        public TransactionStatus Start(string name)
        {
            Name = name;
            return Start();
        }

        public TransactionStatus Start()
        {
            if (m_status == TransactionStatus.Started)
                throw new Exceptions.InvalidOperationException("The transaction has already been started.");
            if (m_document.OpenTransaction != null)
                throw new Exceptions.InvalidOperationException("Another transaction is open in this document.");
            if (m_document.IsReadOnly)
                throw new Exceptions.InvalidOperationException("The document is read-only.");
            m_snapshot = m_document.Capture();
            m_document.OpenTransaction = this;
            m_status = TransactionStatus.Started;
            return m_status;
        }

        public TransactionStatus Commit()
        {
            EnsureStarted();
            PreprocessFailures();
            m_document.OpenTransaction = null;
            m_document.RaiseDocumentChanged(m_snapshot, Name);
            m_snapshot = null;
            m_status = TransactionStatus.Committed;
            return m_status;
        }

        public TransactionStatus RollBack()
        {
            EnsureStarted();
            m_document.Restore(m_snapshot);
            m_document.OpenTransaction = null;
            m_snapshot = null;
            m_status = TransactionStatus.RolledBack;
            return m_status;
        }

        private void EnsureStarted()
        {
            if (m_status != TransactionStatus.Started)
                throw new Exceptions.InvalidOperationException("The transaction has not been started.");
        }

        /// <summary>A transaction still open when disposed is rolled back.</summary>
        public void Dispose()
        {
            if (m_status == TransactionStatus.Started) RollBack();
        }
    }
}
