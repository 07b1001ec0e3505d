// Stand-in for the host API's sheets and revisions (Autodesk.Revit.DB.ViewSheet, Revision, RevisionCloud):
// a sheet keeps its additional revisions as the ids in its "Additional Revisions" parameter (comma
// separated); a revision cloud names its revision ("Revision") and the view it is drawn on ("View");
// a revision has its sequence ("Sequence") and date ("Date").
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class ViewSheet : View
    {
        internal ViewSheet(Document document, ElementId id, Category category) : base(document, id, category) { }

        public ICollection<ElementId> GetAdditionalRevisionIds() => ParseIds(GetValue("Additional Revisions"));

        /// <summary>Sets the revisions shown on the sheet besides those of its clouds (needs an open transaction).</summary>
        public void SetAdditionalRevisionIds(ICollection<ElementId> projectRevisionIds)
        {
            foreach (ElementId id in projectRevisionIds)
                if (!(Document.GetElement(id) is Revision))
                    throw new Exceptions.ArgumentException("The id " + id + " is no revision of the document.");
            SetValue("Additional Revisions", string.Join(",", projectRevisionIds.Distinct().Select(i => i.ToString())));
        }

        /// <summary>The revision clouds drawn on this sheet.</summary>
        public IList<ElementId> GetAllRevisionCloudIds()
            => Document.AllElements.OfType<RevisionCloud>().Where(c => c.OwnerViewId == Id).Select(c => c.Id).ToList();

        internal static List<ElementId> ParseIds(string text)
        {
            List<ElementId> ids = new List<ElementId>();
            foreach (string part in (text ?? "").Split(','))
                if (long.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long id)) ids.Add(new ElementId(id));
            return ids;
        }
    }

    public partial class Revision : Element
    {
        internal Revision(Document document, ElementId id, Category category) : base(document, id, category) { }

        public int SequenceNumber => int.TryParse(GetValue("Sequence"), out int n) ? n : 0;
        public string RevisionDate => GetValue("Date") ?? "";

        /// <summary>The revisions of the document in sequence order.</summary>
        public static IList<ElementId> GetAllRevisionIds(Document document)
            => document.AllElements.OfType<Revision>().OrderBy(r => r.SequenceNumber).Select(r => r.Id).ToList();
    }

    public partial class RevisionCloud : Element
    {
        internal RevisionCloud(Document document, ElementId id, Category category) : base(document, id, category) { }

        public ElementId RevisionId => ViewSheet.ParseIds(GetValue("Revision")).FirstOrDefault() ?? ElementId.InvalidElementId;
        public ElementId OwnerViewId => ViewSheet.ParseIds(GetValue("View")).FirstOrDefault() ?? ElementId.InvalidElementId;
    }
}
