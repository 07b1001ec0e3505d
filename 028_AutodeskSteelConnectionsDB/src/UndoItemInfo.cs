using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.SteelConnectionsDB.Tasks;
using Autodesk.SteelConnectionsDB.Warnings;


namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// Class to store information about commands that can be undone in Revit.
    /// </summary>
    internal class UndoItemInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UndoItemInfo"/> class.
        /// </summary>
        internal UndoItemInfo()
        {
            // The constructor sets Attach to false and leaves the task and both increment objects
            // null until a command fills them in.
            Attach = false;
            Task = null;
            SmciChanges = null;
            SmciChangesInverse = null;
            IdsChanged = new HashSet<Guid>();
            RvtIdsChanged = new HashSet<ElementId>();
            // HasChanges starts true, so an item counts as changed unless it is cleared later;
            // WarningsChanges is not set here and stays null.
            HasChanges = true;
        }

        internal IASTask Task { get; set; }
        internal bool Attach { get; set; }
        internal bool HasChanges { get; set; }
        internal HashSet<Guid> IdsChanged { get; set; }
        internal HashSet<ElementId> RvtIdsChanged { get; set; }

        internal SteelModelChangesIncrement SmciChanges { get; set; }
        internal SteelModelChangesIncrementInverse SmciChangesInverse { get; set; }
        internal WarningsChanges WarningsChanges { get; set; }
    }
}
