using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;
using Autodesk.SteelConnectionsDB.Tasks;

namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// A transaction on the steel model of a host document. Transactions nest per document; the
    /// innermost open one is ended by Commit or CancelTransaction, and Dispose cancels one that
    /// was left open. A committing transaction hands the changes it collected to its validator.
    /// </summary>
    public class FabricationOnlyTransaction : IDisposable
    {
        private static readonly Dictionary<Document, List<FabricationOnlyTransaction>> s_open = new Dictionary<Document, List<FabricationOnlyTransaction>>();

        private readonly Document _document;
        private IList<SteelElementGeometryHistoryData> _historyData;

        /// <summary>Runs on commit with the changes of the transaction.</summary>
        internal Action<SteelModelChanges> _validator;

        protected bool IsFinished { get; set; }
        protected bool IsReadOnly { get; set; }
        internal bool PropagatesChanges { get; private set; }
        internal bool IsFabricationOnly { get; private set; }
        internal Guid TaskId { get; private set; }

        /// <summary>Source to target ids of objects pasted under this transaction.</summary>
        internal Dictionary<Guid, Guid> OldNewObjectsDictionary { get; set; }

        public FabricationOnlyTransaction(Document doc, bool readOnly, bool fabOnly, bool propagate)
        {
            _document = doc;
            IsReadOnly = readOnly;
            IsFabricationOnly = fabOnly;
            PropagatesChanges = propagate;
            Open();
        }

        public FabricationOnlyTransaction(Document rvtDoc, bool bRollback, bool bReadOnly)
            : this(rvtDoc, bReadOnly, true, !bRollback)
        {
        }

        internal FabricationOnlyTransaction(Document doc, IASTask task, bool bPropagateChanges)
            : this(doc, false, true, bPropagateChanges)
        {
            TaskId = task != null ? task.Id : Guid.Empty;
        }

        /// <summary>True while a transaction that may change the steel model is open on the document.</summary>
        public static bool IsWriteTransactionStarted(Document doc)
        {
            lock (s_open)
                return doc != null && s_open.TryGetValue(doc, out var list) && list.Exists(t => !t.IsReadOnly && !t.IsFinished);
        }

        public void SetHistoryData(IList<SteelElementGeometryHistoryData> seghdList)
        {
            _historyData = seghdList;
        }

        internal IList<SteelElementGeometryHistoryData> HistoryData => _historyData;

        public virtual void Commit()
        {
            Commit(new SteelModelChanges());
        }

        internal void Commit(SteelModelChanges changes)
        {
            if (IsFinished)
                return;
            Close();
            if (!IsReadOnly)
                _validator?.Invoke(changes);
        }

        public virtual void CancelTransaction()
        {
            if (IsFinished)
                return;
            Close();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!IsFinished)
                CancelTransaction();
        }

        private void Open()
        {
            if (_document == null)
                return;
            lock (s_open)
            {
                if (!s_open.TryGetValue(_document, out var list))
                    s_open[_document] = list = new List<FabricationOnlyTransaction>();
                list.Add(this);
            }
        }

        private void Close()
        {
            IsFinished = true;
            if (_document == null)
                return;
            lock (s_open)
            {
                if (s_open.TryGetValue(_document, out var list))
                {
                    list.Remove(this);
                    if (list.Count == 0)
                        s_open.Remove(_document);
                }
            }
        }
    }

    /// <summary>A transaction that only reads the steel model; it never commits changes.</summary>
    public class FabricationReadOnlyTransaction : FabricationOnlyTransaction
    {
        public FabricationReadOnlyTransaction(Document doc) : base(doc, true, true, false) { }
    }
}
