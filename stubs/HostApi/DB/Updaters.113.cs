// Stand-in for the host API's dynamic model update identifiers (Autodesk.Revit.DB.UpdaterId, ChangePriority):
// an updater's id (its add-in's id and its own GUID) and the order class of its changes.
using System;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.DB
{
    public enum ChangePriority
    {
        GridsLevelsReferencePlanes, Annotations, Views, FloorsRoofsStructuralWalls, DoorsWindows, Rooms,
        MEPAccessoriesFittingsSegmentsWires, MEPSystems, MEPCalculations, RoomsSpacesZones, Structure, FreeStandingComponents,
        Connections
    }

    public partial class UpdaterId
    {
        public UpdaterId(AddInId addInId, Guid guid) { AddInId = addInId; GUID = guid; }
        public AddInId AddInId { get; }
        public Guid GUID { get; }
        public Guid GetGUID() => GUID;
        public AddInId GetAddInId() => AddInId;
    }
}
