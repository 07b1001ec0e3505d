// Stand-in for the host API's creation namespace (Autodesk.Revit.Creation), which add-ins import; the
// stand-in has no member in it yet.
namespace Autodesk.Revit.Creation
{
    public partial class Application
    {
        internal Application() { }
    }
}
