// Stand-in for the host API's document (Autodesk.Revit.DB.Document): an in-memory store of elements.
using System.Collections.Generic;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        private readonly SortedDictionary<long, Element> m_elements = new SortedDictionary<long, Element>();
        private long m_nextId = 1;

        internal Document(Application application, string pathName)
        {
            Application = application;
            PathName = pathName ?? "";
        }

        public Application Application { get; }
        public string PathName { get; internal set; }
        public string Title => System.IO.Path.GetFileNameWithoutExtension(PathName);
        public bool IsReadOnly { get; internal set; }
        public bool IsModified { get; internal set; }

        /// <summary>True while a transaction is open, so elements may change.</summary>
        public bool IsModifiable => OpenTransaction != null;

        public Element GetElement(ElementId id)
        {
            if (id == null) return null;
            return m_elements.TryGetValue(id.Value, out Element e) ? e : null;
        }

        internal Transaction OpenTransaction { get; set; }

        internal IEnumerable<Element> AllElements => m_elements.Values;

        /// <summary>Adds an element (of the category's class, or the one make gives); an id of null takes the next free id.</summary>
        internal Element AddElement(ElementId id, Category category, System.Func<Document, ElementId, Category, Element> make = null)
        {
            if (id == null) id = new ElementId(m_nextId);
            if (m_elements.ContainsKey(id.Value)) throw new Exceptions.ArgumentException("An element with id " + id + " exists already.");
            Element element = (make ?? Element.Create)(this, id, category);
            m_elements[id.Value] = element;
            if (id.Value >= m_nextId) m_nextId = id.Value + 1;
            return element;
        }

        internal void EnsureModifiable()
        {
            if (IsReadOnly) throw new Exceptions.InvalidOperationException("The document is read-only.");
            if (OpenTransaction == null)
                throw new Exceptions.ModificationOutsideTransactionException("Attempt to modify the model outside of transaction.");
            IsModified = true;
        }

        /// <summary>Everything a roll back restores: the element set and each element's state.</summary>
        internal Dictionary<long, KeyValuePair<Element, object[]>> Capture()
        {
            Dictionary<long, KeyValuePair<Element, object[]>> snapshot = new Dictionary<long, KeyValuePair<Element, object[]>>();
            foreach (KeyValuePair<long, Element> pair in m_elements)
                snapshot[pair.Key] = new KeyValuePair<Element, object[]>(pair.Value, pair.Value.CaptureState());
            return snapshot;
        }

        internal void Restore(Dictionary<long, KeyValuePair<Element, object[]>> snapshot)
        {
            m_elements.Clear();
            foreach (KeyValuePair<long, KeyValuePair<Element, object[]>> pair in snapshot)
            {
                pair.Value.Key.RestoreState(pair.Value.Value);
                m_elements[pair.Key] = pair.Value.Key;
            }
        }
    }
}
