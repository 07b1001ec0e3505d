/*
 * Builds the set of element Guids that a change reaches. Each ExtendFor overload takes one kind of
 * steel object, the link between Revit ids and external ids, the change kind and the caller's ids
 * set, so one set can be passed through several calls. ExtendForConnectionAboutToBeCreated starts
 * from a connection's input object Guids before that connection exists. GetExtendedClosureFor
 * returns a set built from given input elements.
 */
namespace Autodesk.SteelConnectionsDB;

using System;
using System.Collections.Generic;

using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.ExternalDb;

using Document = Autodesk.Revit.DB.Document;
using ElementId = Autodesk.Revit.DB.ElementId;

internal interface ISteelElementsClosure
{
    void ExtendFor(Document doc, FilerObject fo, RvtExtLink rel, ClosureChangeType ct, HashSet<Guid> ids);
    void ExtendFor(Document doc, AutoConstructionObject joint, RvtExtLink rel, ClosureChangeType ct, HashSet<Guid> ids);
    void ExtendForConnectionAboutToBeCreated(Document doc, IEnumerable<Guid> inputObjects, RvtExtLink rel, HashSet<Guid> ids);
    void ExtendFor(Connector shearStud, RvtExtLink rel, ClosureChangeType ct, HashSet<Guid> ids);
    void ExtendFor(ActiveConstructionElement ace, RvtExtLink rel, ClosureChangeType ct, HashSet<Guid> ids);
    void ExtendFor(FeatureObject feat, RvtExtLink rel, ClosureChangeType ct, HashSet<Guid> ids);
    void ExtendFor(ScrewBoltPattern bolt, RvtExtLink rel, ClosureChangeType ct, HashSet<Guid> ids);
    void ExtendFor(WeldPattern weld, RvtExtLink rel, ClosureChangeType ct, HashSet<Guid> ids);
    void ExtendFor(AtomicElement atom, RvtExtLink rel, ClosureChangeType ct, HashSet<Guid> ids);
    HashSet<Guid> GetExtendedClosureFor(Document doc, ISet<Guid> inputElements, ClosureChangeType ct);
}
