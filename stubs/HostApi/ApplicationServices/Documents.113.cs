// Stand-in for the host API's open documents of the application (Autodesk.Revit.ApplicationServices.Application.Documents,
// Autodesk.Revit.DB.DocumentSet): the stand-in host has one open document at a time, the active one.
// (Worktree J2's UI/PnID.043.cs adds the same two members: the integrator keeps one copy.)
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public DocumentSet Documents
        {
            get
            {
                var set = new DocumentSet();
                if (Context.ActiveDocument != null) set.Insert(Context.ActiveDocument);
                return set;
            }
        }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class DocumentSet : IEnumerable<Document>
    {
        private readonly List<Document> m_documents = new List<Document>();
        public int Size => m_documents.Count;
        public bool IsEmpty => m_documents.Count == 0;
        public bool Insert(Document document)
        {
            if (m_documents.Contains(document)) return false;
            m_documents.Add(document);
            return true;
        }
        public IEnumerator<Document> GetEnumerator() => m_documents.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
