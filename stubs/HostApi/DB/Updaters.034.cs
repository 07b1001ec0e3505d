// Stand-in for the host API's dynamic model update data (Autodesk.Revit.DB.UpdaterData): what an
// updater's Execute gets — the document it runs on and the changed element ids.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class UpdaterData
    {
        private readonly Document m_document;
        private readonly List<ElementId> m_added;
        private readonly List<ElementId> m_modified;
        private readonly List<ElementId> m_deleted;

        public UpdaterData(Document document, IEnumerable<ElementId> added, IEnumerable<ElementId> modified, IEnumerable<ElementId> deleted)
        {
            m_document = document;
            m_added = new List<ElementId>(added ?? new ElementId[0]);
            m_modified = new List<ElementId>(modified ?? new ElementId[0]);
            m_deleted = new List<ElementId>(deleted ?? new ElementId[0]);
        }

        public Document GetDocument() => m_document;
        public ICollection<ElementId> GetAddedElementIds() => new List<ElementId>(m_added);
        public ICollection<ElementId> GetModifiedElementIds() => new List<ElementId>(m_modified);
        public ICollection<ElementId> GetDeletedElementIds() => new List<ElementId>(m_deleted);
    }
}
