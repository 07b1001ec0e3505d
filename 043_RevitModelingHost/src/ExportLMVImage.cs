/*
 * Revit external command that exports the viewer panel's browser view as an image, using
 * ExportUtil for both the default name and the render-and-save step.
 */
using Autodesk.Revit.Attributes;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using PnIDModeler;

namespace RevitModelingHost
{
    [Transaction(TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Journaling(JournalingMode.NoCommandData)]
    public class ExportLMVImage : Autodesk.Revit.UI.IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            string defaultExportFileName = ExportUtil.GetDefaultExportFileName();
            // Without a base name a fixed name is offered; otherwise a suffix marks this view, so
            // "Plant-D-101" becomes "Plant-D-101-LMV.png".
            if (string.IsNullOrEmpty(defaultExportFileName))
            {
                defaultExportFileName = "PnIdModeler-LMV.png";
            }
            else
            {
                defaultExportFileName = defaultExportFileName + "-LMV.png";
            }
            // A null browser view makes ExportUIImage do nothing, and success is still returned.
            ExportUtil.ExportUIImage(ESW_ViewerPanel.getBrowserView(), defaultExportFileName);
            return Result.Succeeded;
        }
    }

}
