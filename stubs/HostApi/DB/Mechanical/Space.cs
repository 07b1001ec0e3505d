// Stand-in for the host API's MEP space (Autodesk.Revit.DB.Mechanical.Space, SpaceFilter): a placed space
// that reads the room at its location.
using Autodesk.Revit.DB.Architecture;

namespace Autodesk.Revit.DB.Mechanical
{
    public partial class Space : SpatialElement
    {
        internal Space(Document document, ElementId id, Category category) : base(document, id, category) { }

        /// <summary>The room whose extent holds this space's location point; null when none does.</summary>
        public Room Room
        {
            get
            {
                XYZ point = (Location as LocationPoint)?.Point;
                if (point == null) return null;
                foreach (Element e in Document.AllElements)
                {
                    if (e is Room room && room.IsPointInRoom(point)) return room;
                }
                return null;
            }
        }

        internal override Parameter GetBuiltInParameter(BuiltInParameter parameterId)
        {
            switch (parameterId)
            {
                case BuiltInParameter.SPACE_ASSOC_ROOM_NAME:
                    return Parameter.Computed(this, parameterId, () => Room?.Name);
                case BuiltInParameter.SPACE_ASSOC_ROOM_NUMBER:
                    return Parameter.Computed(this, parameterId, () => Room?.Number);
            }
            return base.GetBuiltInParameter(parameterId);
        }
    }

    /// <summary>Passes the spaces of a document.</summary>
    public partial class SpaceFilter : ElementFilter
    {
        internal override bool Passes(Element element) => element is Space;
    }
}
