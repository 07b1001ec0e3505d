// Stand-in for the analytics desktop SDK's facet classes (Autodesk.ADPDesktopSDK.Facets): an event made
// with a parent event given (null for a top-level event, as the callers pass).
namespace Autodesk.ADPDesktopSDK.Facets
{
    public partial class Core
    {
        public Core(Core parent) : this() { Parent = parent; }

        public Core Parent { get; }
    }
}
