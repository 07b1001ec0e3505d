/*
 * Computes the set of steel object ids that a delete should also cover, starting from a set of
 * input ids. GetExtendedClosureFor opens each existing input object inside a read-only fabrication
 * transaction. It passes each one, with the attachment's Revit link and one shared result set, to
 * the FilerObject overload of ExtendFor. In this class only the FilerObject and joint overloads
 * add ids.
 */
using System;
using System.Collections.Generic;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.Revit.DB.Steel;

namespace Autodesk.SteelConnectionsDB
{
    using Revit = Autodesk.Revit.DB;
    #region RvtDeleteClosure
    internal class RvtDeleteClosure : ISteelElementsClosure
    {
        public void ExtendFor(Connector shearStud, RvtExtLink rel, ClosureChangeType ct, HashSet<Guid> ids)
        {
        }

        public void ExtendFor(FeatureObject feat, RvtExtLink rel, ClosureChangeType ct, HashSet<Guid> ids)
        {
        }

        public void ExtendFor(WeldPattern weld, RvtExtLink rel, ClosureChangeType ct, HashSet<Guid> ids)
        {
        }

        public void ExtendFor(AtomicElement atom, RvtExtLink rel, ClosureChangeType ct, HashSet<Guid> ids)
        {
        }

        public void ExtendFor(ScrewBoltPattern bolt, RvtExtLink rel, ClosureChangeType ct, HashSet<Guid> ids)
        {
        }

        public void ExtendFor(ActiveConstructionElement ace, RvtExtLink rel, ClosureChangeType ct, HashSet<Guid> ids)
        {
        }

        public virtual void ExtendForConnectionAboutToBeCreated(Revit.Document doc, IEnumerable<Guid> inputObjects, RvtExtLink rel, HashSet<Guid> ids)
        {
            // Does nothing by default, need to be overriden in SCS implementation
        }

        /// <summary>
        /// Adds the unique id of each joint driver that opens as a user-defined point. Drivers that
        /// fail to open or are of another kind are skipped, and no link check is made for them.
        /// </summary>
        public void ExtendFor(Revit.Document doc, AutoConstructionObject joint, RvtExtLink rel, ClosureChangeType ct, HashSet<Guid> ids)
        {
            foreach (var drvId in joint.Drivers)
            {
                var fo = DatabaseManager.Open(drvId);
                if (fo != null)
                {
                    var udp = fo as UserDefinedPoint;
                    if (udp != null)
                    {
                        ids.Add(fo.GetUniqueId());
                    }
                }
            }

        }

        /// <summary>
        /// The object's own id is added only when the link maps it to a valid Revit element id.
        /// User auto-construction objects are then extended further through the matching overload,
        /// using the same set.
        /// </summary>
        public void ExtendFor(Revit.Document doc, FilerObject fo, RvtExtLink rel, ClosureChangeType ct, HashSet<Guid> ids)
        {
            var re = rel.GetRevitId(fo.GetUniqueId());
            if (Revit.ElementId.InvalidElementId != re)
            {
                ids.Add(fo.GetUniqueId());
            }

            var aco = fo as UserAutoConstructionObject;
            if (null != aco)
            {
                ExtendFor(doc, aco, rel, ct, ids);
            }
        }

        /// <summary>
        /// Returns an empty set when the document has no steel attachments. Input ids that are
        /// missing from the steel model, or whose object cannot be obtained, add nothing. Inputs
        /// reach the result only when ExtendFor adds them.
        /// </summary>
        public HashSet<Guid> GetExtendedClosureFor(Revit.Document doc, ISet<Guid> inputElements, ClosureChangeType ct)
        {
            HashSet<Guid> retSet = new HashSet<Guid>();
            SteelAttDocument att = Autodesk.SteelConnectionsDB.SteelModelManager.Instance.GetAttachments(doc);
            if (null == att)
            {
                return retSet;
            }

            using (new FabricationReadOnlyTransaction(doc))
            {
                foreach (Guid gId in inputElements)
                {
                    if (SteelModelManager.Instance.ObjectExists(doc, gId))
                    {
                        Autodesk.SteelConnectionsDB.ExtObjectId eoId = new Autodesk.SteelConnectionsDB.ExtObjectId() { ExtId = gId, ModelId = att.ExtModelId };
                        FilerObject fo = Autodesk.SteelConnectionsDB.SteelModelManager.Instance.GetASObject(doc, eoId);
                        if (fo != null)
                        {
                            ExtendFor(doc, fo, att.RevitLink, ct, retSet);
                        }
                    }
                }
            }
            return retSet;
        }
    }
    #endregion
}
