using Autodesk.Revit.Addin.ViewSheetSetUI.Controller;
using Autodesk.Revit.Addin.ViewSheetSetUI.Dialog;
using Autodesk.Revit.Addin.ViewSheetSetUI.Model;
using Autodesk.Revit.Addin.ViewSheetSetUI.Properties;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Autodesk.Revit.Addin.ViewSheetSetUI.ViewModel
{
    /// <summary>
    /// The filter type in the view sheet set
    /// </summary>
    enum ViewFilterType
    {
        /// <summary>
        /// Each value picks one kind of printable view to list: 2D views, 3D views or sheets.
        /// </summary>
        Show2DViews,
        Show3DViews,
        ShowSheets
    }
}
