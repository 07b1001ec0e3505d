/*
 * Revit external command that captures the dockable main page as an image. When that page exists,
 * it takes a base name from ExportUtil.GetDefaultExportFileName, adds a .png extension and passes
 * the page and the name to ExportUtil.ExportUIImage.
 */
using Autodesk.Revit.Attributes;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using PnIDModeler.ViewModels;
using System.Windows.Forms;

namespace RevitModelingHost
{
    [Transaction(TransactionMode.Manual)]
	[Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
	[Journaling(JournalingMode.NoCommandData)]
    public class ExportDockableMainPageImage : Autodesk.Revit.UI.IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {

            ESWMainPage mainPage = PnIDInterop.DockableMainWindow.DockableMainPage;
            if (mainPage != null)
            {
                string defaultExportFileName=ExportUtil.GetDefaultExportFileName();
                // An empty base name means no project name was found, so a fixed name is offered
                // instead. For example, a base of "Plant-D-101" becomes "Plant-D-101.png".
                if (string.IsNullOrEmpty(defaultExportFileName))
                {
                    defaultExportFileName = "PnIdModelerDockablePaneUI.png";
                }else
                {
                    defaultExportFileName = defaultExportFileName + ".png";
                }
                ExportUtil.ExportUIImage(mainPage, defaultExportFileName);
            }
            // Success is reported even when the page is missing or the user cancels the save
            // dialog.
            return Result.Succeeded;
        }

    }
}
