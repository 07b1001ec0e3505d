using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Addin.ViewSheetSetUI.Dialog
{
    /// <summary>
    /// The OrderBy method for the ViewSheetSet. 
    /// Note the value must be consistent with Revit. (Int_Manual = 2)
    /// </summary>
    public enum OrderByMode
    {
        /// <summary>
        /// Equal to Sheet Index in Revit
        /// </summary>
        Schema,
        /// <summary>
        /// Equal to Sheet Number in Revit
        /// </summary>
        SheetNumber,
        /// <summary>
        /// Equal to Manual in Revit
        /// </summary>
        Manual
    }
}
