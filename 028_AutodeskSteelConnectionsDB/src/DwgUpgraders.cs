/*
 * Finds steel fabrication objects attached to a Revit document whose graphics must be rebuilt, and
 * marks them for regeneration; a separate routine saves detailed parameters onto structural
 * connection handler types that lack them. The graphics upgraders work in two phases: a read-only
 * fabrication transaction collects object ids, then forceGraphicsUpgradeInDwg reopens those ids in
 * one write fabrication transaction and either marks each object changed or serializes new
 * graphical data. Only ids cross between the phases, so no object stays open from the read phase
 * into the write phase. The connection type upgrade uses a plain Revit Transaction instead. It
 * switches the audit setting off while it runs and restores it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB;
using Autodesk.SteelConnectionsDB.Utils;
using cadLink = Autodesk.AdvanceSteel.CADLink.Database;
using cadAccess = Autodesk.AdvanceSteel.CADAccess;
using ConstructionTypes = Autodesk.AdvanceSteel.ConstructionTypes;
using Modelling = Autodesk.AdvanceSteel.Modelling;
using Connection = Autodesk.AdvanceSteel.Connection;
using Contours = Autodesk.AdvanceSteel.Contours;

namespace Autodesk.SteelConnectionsDB
{
   internal class DwgUpgraders
    {
        #region Dwg upgraders implementation
        /// <summary>
        ///to force graphics generation for elements that don't need update, but have obsolete or are quite old and don't have cache
        /// should not be called for very large files - will force graphics generation
        /// </summary>
        internal static void UpgradeGraphicsCache_HoleBodiesTags(Document doc)
        {
            // A null document makes the upgrade a no-op.
            if (doc is null) { return; }

            // Without attachments there is no fabrication model, so nothing is collected or
            // regenerated.
            SteelAttDocument att = SteelModelManager.Instance.GetAttachments(doc);

            if (att != null)
            {
                // Holds only ids, so the read-only transaction can end before the write phase
                // reopens the objects.
                IList<cadLink.ObjectId> HoleObjects = new List<cadLink.ObjectId>();

                try
                {
                    bool bKeepOldGraphicsHistory = true;

                    // find AS objects that have holes to be updated
                    using (FabricationReadOnlyTransaction trans = new FabricationReadOnlyTransaction(doc))
                    {
                        // Every relevant fabrication element is a candidate; each one is opened
                        // only to test whether it carries holes.
                        IEnumerable<cadLink.ObjectId> asIds = ElementSelection.GetAllRelevantASElements(doc, false);
                        foreach (cadLink.ObjectId clObjId in asIds)
                        {
                            cadAccess.FilerObject fOj = cadAccess.DatabaseManager.Open(clObjId);
                            if (null == fOj)
                                continue;
                            // Objects that are not atomic elements fail the cast and are skipped.
                            ConstructionTypes.AtomicElement asElem = fOj as ConstructionTypes.AtomicElement;
                            if (null == asElem)
                                continue;

                            // if object has holes, we need refresh for graphics because the solid tag has changed (holes have its own tag now)
                            if ((asElem is Modelling.Plate) || (asElem is Modelling.Beam))
                            {
                                IEnumerable<cadLink.ObjectId> features = asElem.GetFeatures(false);
                                if (features != null)
                                {
                                    foreach (cadLink.ObjectId id in features)
                                    {
                                        // Only connection hole features whose Hole is not null
                                        // count; other feature kinds are ignored.
                                        if (cadAccess.DatabaseManager.Open(id) is Connection.ConnectionHoleFeature)
                                        {
                                            Contours.Hole HoleObj = (cadAccess.DatabaseManager.Open(id) as Connection.ConnectionHoleFeature).Hole;
                                            if (HoleObj != null)
                                            {
                                                HoleObjects.Add(clObjId); //don't keep the obj as open
                                                // One matching hole is enough, and breaking here
                                                // keeps an element with several holes from being
                                                // added more than once.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Update
                    forceGraphicsUpgradeInDwg(doc, HoleObjects, bKeepOldGraphicsHistory);
                }
                catch (Exception ex)
                {
                    // Exceptions from either phase are reported through SCAssert and not rethrown,
                    // so a failed upgrade does not stop the caller.
                    SCAssert.Assert(true, ex);
                }
            }
        }

        /// <summary>
        /// Collects every fabrication plate and sends it through the same forced graphics
        /// regeneration as the hole upgrade, regardless of its features.
        /// </summary>
        internal static void UpgradeGraphicsCache_PlateAddCenterlines(Document doc)
        {
            if (doc is null) { return; }

            SteelAttDocument att = SteelModelManager.Instance.GetAttachments(doc);

            if (att != null)
            {
                IList<cadLink.ObjectId> PlateObjects = new List<cadLink.ObjectId>();

                try
                {
                    bool bKeepOldGraphicsHistory = true;

                    // find AS plates
                    using (FabricationReadOnlyTransaction trans = new FabricationReadOnlyTransaction(doc))
                    {
                        IEnumerable<cadLink.ObjectId> asIds = ElementSelection.GetAllRelevantASElements(doc, false);
                        foreach (cadLink.ObjectId clObjId in asIds)
                        {
                            cadAccess.FilerObject fOj = cadAccess.DatabaseManager.Open(clObjId);
                            if (null == fOj)
                                continue;
                            // The object type and the construction element type are compared as
                            // integers because they come from two different enums; only the kPlate
                            // value passes, so beams and other objects are skipped.
                            if (((int)ConstructionTypes.eConstructionElementType.kPlate == (int)fOj.Type()))
                            {
                                PlateObjects.Add(clObjId); //don't keep the obj as open
                            }

                        }
                    }
                    // Update
                    forceGraphicsUpgradeInDwg(doc, PlateObjects, bKeepOldGraphicsHistory);
                }
                catch (Exception ex)
                {
                    SCAssert.Assert(true, ex);
                }
            }
        }



        // if keepOldGraphicsHistory is false serialize new graphics otherwise keep the history and enqueue; will always generate graphics
        private static void forceGraphicsUpgradeInDwg(Document doc, IList<cadLink.ObjectId> upgradeASIds, bool keepOldGraphicsHistory = true)
        {
            // A null document or id list makes the call a no-op.
            if (doc is null || upgradeASIds is null) { return; }
            // With an empty list no write transaction is opened at all.
            if (upgradeASIds.Count() > 0)
            {
                using (FabricationOnlyTransaction trans = new FabricationOnlyTransaction(doc, false, true, false))
                {
                    foreach (cadLink.ObjectId id in upgradeASIds)
                    {

                        // Objects are fetched again inside the write transaction; ids that no
                        // longer resolve to an object are skipped.
                        cadAccess.FilerObject sVceObject = SteelModelManager.Instance.GetASObject(doc, id);
                        if (null == sVceObject)
                            continue;

                        if (keepOldGraphicsHistory)
                        {
                            // Every caller in this class passes true, so the upgraders reach this
                            // branch rather than the serialization branch.
                            sVceObject.markChanged(false);
                        }
                        else
                        {
                            // generate graphics
                            GraphicsGenerationDataHistory generationData = new GraphicsGenerationDataHistory();
                            // The new generation data starts its solid tags at 0 instead of
                            // continuing from the stored history.
                            generationData.NextSolidTag = 0;
                            AsyncRvtDataSerializer.SaveGraphicalData(sVceObject, generationData);
                        }
                    }
                    // A single commit after the loop applies the changes for all objects together.
                    trans.Commit();
                }
            }
        }

        #endregion Dwg upgraders implementation
        #region SteelConnectionsForRevitChanges

        /// <summary>
        /// From 2019 SCH are all of the same type - parametric
        /// However, even from 2019, there might be SCH whose type has no saved parameters; these types are updated.
        /// If the SCH already are of proper type, nothing is done and the transaction is rolled back.
        /// </summary>
        internal static void UpgradeStructuralConnectionType_SaveParams(Document doc)
        {
            // Linked documents are skipped because they cannot be modified.
            if (doc is null || doc.IsLinked) { return; }

            // update connection types for all of the elements
            List<StructuralConnectionHandler> cncts = null;
            var SCHCollector = new FilteredElementCollector(doc);
            SCHCollector.OfClass(typeof(StructuralConnectionHandler));
            // When the document has no handlers, no transaction is started and the audit setting
            // is left untouched.
            if (SCHCollector.Count() > 0)
            {
                cncts = SCHCollector.Cast<StructuralConnectionHandler>().ToList();
                // Keeps the current audit flag so it can be restored once the handlers have been
                // processed.
                bool forceUpgrades = SteelDwgSettingsManager.Instance.EnableAudit;
                SteelDwgSettingsManager.Instance.EnableAudit = false; //SCH are not used in AS geom generation; so if we upgrade them during regeneration, after regeneration the changes will be forgotten
                bool bSaveAfterTConnections = false;
                // One transaction covers every handler, so all type upgrades are committed or
                // rolled back together.
                Transaction transGo = new Transaction(doc, "upgrade connections types");
                transGo.Start();
                foreach (StructuralConnectionHandler cnct in cncts)
                {
                    StructuralConnectionHandlerType cnctType = (StructuralConnectionHandlerType)doc.GetElement(cnct.GetTypeId());
                    // A type whose detailed parameter buffer has a size of zero or less has no
                    // saved parameters; handlers with a null type are skipped.
                    if ((cnctType != null) && (cnctType.GetDetailedParametersBufferSize() <= 0))
                    {
                        SteelModelUtilities.SaveParametersToType(doc, cnct);
                        // Any single upgraded type is enough to commit the whole transaction.
                        bSaveAfterTConnections = true;
                    }
                }

                if (bSaveAfterTConnections)
                {
                    transGo.Commit();
                    // The undo stack is cleared only after a commit; a rollback leaves it as it
                    // was.
                    Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().ClearUndoStack(doc);
                }
                else
                    transGo.RollBack();
                // Restored on both the commit path and the rollback path.
                SteelDwgSettingsManager.Instance.EnableAudit = forceUpgrades;
            }
        }

        #endregion SteelConnectionsForRevitChanges

        #region fab data upgraders
        internal static void UpgradeASObjectsMaterials_CorrectUnlinkedRvtASMaterials(Document doc)
        {
        }
        #endregion fab data upgraders

        #region SC new objects

        /// <summary>
        /// Collects passive construction objects that are driven by at least one user-defined
        /// point, and forces their graphics to be regenerated through the same two-phase path as
        /// the other upgraders.
        /// </summary>
        internal static void UpgradeStructuralConnectionsWithUserDefinedPoints(Document doc)
        {
            if (doc is null) { return; }

            SteelAttDocument att = SteelModelManager.Instance.GetAttachments(doc);

            if (att != null)
            {
                IList<cadLink.ObjectId> ConnectionsObjects = new List<cadLink.ObjectId>();

                try
                {
                    bool bKeepOldGraphicsHistory = true;

                    // find AS objects driven by user defined points
                    using (FabricationReadOnlyTransaction trans = new FabricationReadOnlyTransaction(doc))
                    {
                        // The filter accepts passive construction objects and plates; anything
                        // that then fails the PassiveConstructionObject cast is skipped.
                        cadAccess.ClassTypeFilter filter = new cadAccess.ClassTypeFilter();
                        filter.AppendAcceptedBaseClass(cadAccess.FilerObject.eObjectType.kPassiveConstructionObject);
                        filter.AppendAcceptedBaseClass(cadAccess.FilerObject.eObjectType.kPlate);

                        IEnumerable<cadLink.ObjectId> asIds = ElementSelection.GetASElements(doc, filter, false);
                        foreach (cadLink.ObjectId clObjId in asIds)
                        {
                            cadAccess.FilerObject fOj = cadAccess.DatabaseManager.Open(clObjId);
                            if (null == fOj)
                                continue;
                            ConstructionTypes.PassiveConstructionObject asElem = fOj as ConstructionTypes.PassiveConstructionObject;
                            if (null == asElem)
                                continue;

                            // if object has driver user define point, we need refresh for graphics because the solid tag has changed
                            IEnumerable<cadLink.ObjectId> listDrivers = asElem.Drivers;
                            // Objects without drivers are left alone.
                            if (listDrivers != null)
                            {
                                foreach (cadLink.ObjectId driverId in listDrivers)
                                {
                                    // Only user-defined point drivers qualify, and the break adds
                                    // each object at most once.
                                    if (cadAccess.DatabaseManager.Open(driverId) is Modelling.UserDefinedPoint)
                                    {
                                        ConnectionsObjects.Add(clObjId); //don't keep the obj as open
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Update
                    forceGraphicsUpgradeInDwg(doc, ConnectionsObjects, bKeepOldGraphicsHistory);
                }
                catch (Exception ex)
                {
                    // Failures are reported and swallowed, the same as in the other graphics
                    // upgraders.
                    SCAssert.Assert(true, ex);
                }
            }
        }
        #endregion SC new objects
    }
}
