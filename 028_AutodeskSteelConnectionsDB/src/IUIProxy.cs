/*
 * Lets non-UI code report document status changes, show warnings and ask about sketch mode.
 */
namespace Autodesk.SteelConnectionsDB;

using System;

internal interface IUIProxy
{
    void DocStatusChanged(EventArgs e);
    void DisplayWarning(string strTitle, string strWarning, string strAdditionalInfo = "");
    bool IsInSketchMode(Autodesk.Revit.DB.Document doc);
}
