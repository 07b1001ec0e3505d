// Stand-in for the host API's color options (Autodesk.Revit.DB.ColorOptions): the selection and
// preselection colors the host draws with (074, 017).
namespace Autodesk.Revit.DB
{
    public partial class ColorOptions
    {
        public static ColorOptions GetColorOptions() => new ColorOptions();
        public Color SelectionColor => new Color(0, 59, 189);
        public Color PreselectionColor => new Color(64, 128, 255);
    }
}
