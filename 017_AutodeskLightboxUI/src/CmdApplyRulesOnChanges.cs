/*
 * Runs the rules engine over the active document after the user picks one element that passes
 * ExternalDataInstanceSelectionFilter.
 */
using System;
using Autodesk.LightboxDB;
using Autodesk.LightboxUI.Filters;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using LightboxCore;
using LightboxCore.Model;
using LightboxCore.Repository;
using LightboxCore.Services;
using LightboxUI;
using Reference = Autodesk.Revit.DB.Reference;


namespace Autodesk.LightboxUI
{
    /// <summary>
    /// Test harness for implementing a Revit external command to apply the LightboxCore Rules.
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    [Journaling(JournalingMode.NoCommandData)]
    public class CmdApplyRulesOnChanges : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIDocument uidoc = commandData?.Application?.ActiveUIDocument;
            try
            {
                // The picked reference only decides whether the rules run; ExecuteRules receives
                // the whole document, not the picked element.
                Reference picked = uidoc?.Selection?.PickObject(ObjectType.Element, new ExternalDataInstanceSelectionFilter(), "Select an external instance:");

                if (picked != null)
                {
                    RulesEngine.ExecuteRules(uidoc.Document);
                }
            }
            catch (Exception e)
            {
                // Any exception, including one raised by the pick itself, is posted as a debug
                // warning.
                Application.PostInHouseDbgWarn(e.Message, "Sample Developer", "2021/07/26");
            }

            // The command reports success even when the pick or the rules threw.
            return Result.Succeeded;
        }
    }
}
