// Stand-in for the host API's room (Autodesk.Revit.DB.Architecture.Room): an element with a number and a box-shaped extent.
namespace Autodesk.Revit.DB.Architecture
{
    public partial class Room : SpatialElement
    {
        internal Room(Document document, ElementId id, Category category) : base(document, id, category) { }

        public string Number
        {
            get { return get_Parameter(BuiltInParameter.ROOM_NUMBER).AsString(); }
        }

        /// <summary>True when the point lies inside the room's extent (edges included).</summary>
        public bool IsPointInRoom(XYZ point) => Extent != null && point != null && Extent.Contains(point);
    }
}
