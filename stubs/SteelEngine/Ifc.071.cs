// Stands in for the steel engine's construction element extents, as the steel connections' IFC converters
// (part 071) read them to place an element on a storey.
namespace Autodesk.AdvanceSteel.ConstructionTypes
{
    public partial class ConstructionElement
    {
        /// <summary>The bounding box of the element's geometry (model units, mm).</summary>
        public global::Autodesk.AdvanceSteel.Geometry.Extents GeomExtents { get; set; }
    }
}
