using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;
using Autodesk.SteelConnectionsDB.Utils;


namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// Task to redraw Revit elements that have been affected by the Connections commands and are not invalidated by default by API (regeneration, etc)
    /// </summary>
    internal sealed class RedrawRvtElements : Tasks.ASTaskBase
    {
        #region Properties
        internal ISet<ElementId> AffectedRvtElementIds { get; set; } = new HashSet<ElementId>();
        #endregion

        private Document _activeDoc;
        
        #region Constructors
        private RedrawRvtElements(Document doc)
        {
            _activeDoc = doc;
        }

        /// <summary>
        /// Returns null instead of a task when the document is missing or no longer valid, so
        /// callers must check the result.
        /// </summary>
        internal static RedrawRvtElements Create(Document doc)
        {
            // Return null if no valid document
            if (doc == null || !doc.IsValidObject)
                return null;

            return new RedrawRvtElements(doc);
        }
        #endregion

        #region ASCallback Overrides
        public override bool Execute(bool bPropagateChanges)
        {
            // The base task runs first, and its result is returned whether or not a redraw is
            // requested.
            bool bOp = base.Execute(bPropagateChanges);

            // If there's nothing to do then bail out
            if (!AffectedRvtElementIds.Any())
                return bOp;

            // Now that we're done with changing model request AS to expand corresponding Revit elements
            var eidsToRedraw = new HashSet<ElementId>(AffectedRvtElementIds.Where(id => { return id != ElementId.InvalidElementId; }));
            // Invalid ids are dropped first; when every id was invalid, no graphical update is
            // requested. The second set passed is always empty.
            if (eidsToRedraw.Any())
            {
                Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().RequestGraphicalUpdateForSteelElements(_activeDoc, eidsToRedraw, new HashSet<ElementId>());
            }

            return bOp;
        }
        #endregion
    }
}
