/*
 * Creates fabrication objects for a list of Revit elements and returns the ids of those it could
 * not create. AddFabricationData first makes sure an attached model exists and does nothing while
 * a paste is in progress. CreateASObjects runs CreateASObjectsImpl either inside an already open
 * write transaction or inside its own committed one. Afterwards it turns each beam pair reported
 * during feature transfer into a parametric notch connection handler. The implementation sorts
 * elements into concrete elements, connection handlers and family instances; handlers are
 * processed only after all the others. Exceptions are reported through SCAssert and not rethrown.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Steel;
using System.Collections.Concurrent;
using Autodesk.SteelConnectionsDB.FamilyProfile;
using Autodesk.SteelConnectionsDB.Utils;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Geometry;
using AstorAsModel = Autodesk.AdvanceSteel.Modelling;

namespace Autodesk.SteelConnectionsDB
{
    static class FabricationDataHelper
    {
        /// <summary>
        /// Returns an empty list when no attached model is available, a paste is in progress, there
        /// are no attachments, or setup throws.
        /// </summary>
        internal static IList<ElementId> AddFabricationData(Document doc, IList<Element> rvtElements, bool bCheckExtensibleStorage = false, bool bCreateASConcreteExternal = false)
        {
            IList<ElementId> elemsFailed = new List<ElementId>();
            bool forLoading = false;

            try
            {
                // The result gates all creation below.
                forLoading = SteelModelManager.Instance.CreateAttachedModel(doc);

                // During a paste, fabrication objects are not created here.
                if (forLoading && !SteelModelSyncState.Instance(doc).DuringPaste)
                {
                    SteelAttDocument att = SteelModelManager.Instance.GetAttachments(doc);
                    if (att != null)
                    {
                        elemsFailed = CreateASObjects(doc, rvtElements, bCheckExtensibleStorage, bCreateASConcreteExternal);
                    }
                }
            }
            catch (Exception ex)
            {
                forLoading = false;
                SCAssert.Assert(false, ex);
            }

            return elemsFailed;
        }

        /// <summary>
        /// Both call sites run this inside a write transaction. elemsConnCope collects the beam id
        /// pairs produced while features are transferred to new beams.
        /// </summary>
        private static IList<ElementId> CreateASObjectsImpl(Document doc, IList<Element> rvtElements, out List<Tuple<ElementId, ElementId>> elemsConnCope, 
            bool bCheckExtensibleStorage = false, bool bCreateASConcreteExternal = false)
        {
            List<ElementId> elemsFailed = new List<ElementId>();

            bool createdOk = (rvtElements is not null) && (rvtElements.Any());
            elemsConnCope = new List<Tuple<ElementId, ElementId>>();

            List<Element> steelconnHandlerElems = new List<Element>();

            SteelAttDocument att = SteelModelManager.Instance.GetAttachments(doc);

            // The only caller passes a non-null, non-empty list, so the loop needs no null check.
            foreach (Element rvtElem in rvtElements)
            {
               // The concrete test comes first, so a concrete family instance is never treated as
               // a beam. Element types that match no branch are ignored and not reported as
               // failed.
               if (ElementSelection.IsConcreteObject(rvtElem))
               {
                    bool elemCreated = CreateASConcreteExternalElementFromRvtElement(doc, rvtElem, bCreateASConcreteExternal);
                    createdOk = elemCreated && createdOk;
                    if (!elemCreated)
                    {
                        elemsFailed.Add(rvtElem.Id);
                    }
               }
                else if (rvtElem is StructuralConnectionHandler)
                {
                    // Handlers are deferred to a second pass that runs after every concrete
                    // element and beam in the list has been handled.
                    steelconnHandlerElems.Add(rvtElem);
                }
                else if (rvtElem is FamilyInstance fiBeam)
                {
                    bool elemCreated = CreateASBeamFromRvtBeam(doc, fiBeam, ref elemsConnCope);
                    createdOk = elemCreated && createdOk;
                    if (!elemCreated)
                    {
                        elemsFailed.Add(rvtElem.Id);
                    }
                }
            }

            foreach (Element rvtElem in steelconnHandlerElems)
            {
                SteelElementProperties props = SteelElementProperties.GetSteelElementProperties(rvtElem);
                // Handlers that already carry steel properties are skipped. Handler outcomes are
                // never added to the failed list.
                if (null == props)
                {
                    // bCheckExtensibleStorage selects the upgrade path for creating the joint.
                    if (bCheckExtensibleStorage)
                        SteelModelCallback.CreateJointFromSCHUpgrade(doc, rvtElem, att);
                    else
                        SteelModelCallback.CreateJointFromSCH(doc, rvtElem, att, new List<ConnectionInputPoint>(), null, null);
                }
            }

            return elemsFailed;
        }

        private static IList<ElementId> CreateASObjects(Document doc, IList<Element> rvtElements, bool bCheckExtensibleStorage = false, bool bCreateASConcreteExternal = false)
        {
            IList<ElementId> elemsFailedList = new List<ElementId>();

            try
            {
                if ((rvtElements is not null) && (rvtElements.Count > 0))
                {
                    List<Tuple<ElementId, ElementId>> elemsConnCope = new List<Tuple<ElementId, ElementId>>();
                    // Reuses an open write transaction when there is one; otherwise wraps creation
                    // in its own transaction and commits it.
                    if (FabricationOnlyTransaction.IsWriteTransactionStarted(doc))
                    {
                        elemsFailedList = CreateASObjectsImpl(doc, rvtElements, out elemsConnCope, bCheckExtensibleStorage, bCreateASConcreteExternal);
                    }
                    else
                    {
                        using (FabricationTransaction t = new FabricationTransaction(doc, false, "build fabrication objects", true))
                        {
                            elemsFailedList = CreateASObjectsImpl(doc, rvtElements, out elemsConnCope, bCheckExtensibleStorage, bCreateASConcreteExternal);
                            t.Commit();
                        }
                    }

                    // Notch handlers can only be created in a modifiable document; otherwise the
                    // collected pairs are dropped.
                    if (elemsConnCope.Any() && doc.IsModifiable)
                    {
                        // The notch type is loaded once and shared by all pairs.
                        StructuralConnectionHandlerType cncType = SteelModelUtilities.LoadConnType(doc, "parametricnotch");
                        List<Element> elemsNewSCHGirtOnly = new List<Element>();
                        foreach (Tuple<ElementId, ElementId> elemsIdsTwoBeams in elemsConnCope)
                        {
                            List<ElementId> elemsIds = new List<ElementId>();
                            elemsIds.Add(elemsIdsTwoBeams.Item1);
                            elemsIds.Add(elemsIdsTwoBeams.Item2);
                            // Each tuple yields one handler over exactly two elements. For
                            // example, two cope pairs give two handlers, and ExecuteAllTasks runs
                            // after each one.
                            StructuralConnectionHandler schGirtOnly = StructuralConnectionHandler.Create(doc, elemsIds, cncType.Id);
                            elemsNewSCHGirtOnly.Add(schGirtOnly);
                            SteelModelManager.Instance.ExecuteAllTasks(doc, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SCAssert.Assert(false, ex);
            }
            return elemsFailedList;
        }


        /// <summary>
        /// Returns true when the beam already has steel properties or a new fabrication beam was
        /// created. It returns false when the element cannot have a cell, its data is not BeamData,
        /// creation returns a null id, or the created object is not a Beam.
        /// </summary>
        private static bool CreateASBeamFromRvtBeam(Document doc, FamilyInstance rvtBeam, ref List<Tuple<ElementId, ElementId>> elemsConnCope)
        {
            bool createdAllOk = false;
            try
            {
                SteelElementProperties props = SteelElementProperties.GetSteelElementProperties(rvtBeam);
                if (null != props)
                {
                    createdAllOk = true;
                }
                else if ((SteelElementProperties.CanHaveCell(rvtBeam)) && // for example in-place families cannot have steel props because we don't export them and can't recreate them
                        (ExtensionMethods.GetObjectData(rvtBeam, doc) is BeamData oData))
                {
                    RvtFeaturesProvider rfr = new RvtFeaturesProvider(rvtBeam);
                    ObjectId id = ASCreator.Create(doc, oData);
                    // A null id means nothing was created, so the result stays false.
                    if (!id.IsNull())
                    {
                        AstorAsModel.Beam bm = DatabaseManager.Open(id) as AstorAsModel.Beam;
                        if (bm != null)
                        {
                            SteelElementProperties.AddToElement(rvtBeam, bm.GetUniqueId(), true); // important -- do it here, some look ups will be made when creating feats
                                                                                            // because of the way the plates are created (for all materials at once -- grouped by element parameters)
                                                                                            // we don't need to check which ones were created and which not

                            if (!string.IsNullOrEmpty(oData.Material))
                            {
                                var materialActual = HelperMethods.RegisterMaterialForASElement(oData.Material, doc);
                                // Checks that the registered material name matches the requested
                                // one.
                                SCAssert.Assert((oData.Material == materialActual), "Material for AS element not registered in map!");
                            }

                            // This is set before feature transfer, so an exception thrown there is
                            // reported but the beam still counts as created.
                            createdAllOk = true;
                            rfr.TransferFeaturesToSteelElement(rvtBeam, bm, ref elemsConnCope);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SCAssert.Assert(false, ex);
            }

            return createdAllOk;
        }

        /// <summary>
        /// Simple creation of ex concrete object for steel connection
        /// </summary>
        private static bool CreateASConcreteExternalElementFromRvtElement(Document doc, Element rvtElem, bool bCreateASConcreteExternal)
        {
            bool bCreatedAllOk = false;

            try
            {
                if (rvtElem != null)
                {
                    SteelElementProperties props = SteelElementProperties.GetSteelElementProperties(rvtElem);

                    if (null != props)
                    {
                        bCreatedAllOk = true; // nothing to create -> some existing objects processed not again
                    }
                    else if (bCreateASConcreteExternal)
                    {
                        ExternalConElement oExData = new ExternalConElement();

                        // The element is written to the database before its unique id is attached
                        // to the Revit element.
                        oExData.WriteToDb();
                        SteelElementProperties.AddToElement(rvtElem, oExData.GetUniqueId(), false);

                        ObjectData oData = ExtensionMethods.GetObjectData(rvtElem, doc);
                        // Material registration is skipped when no object data or no material is
                        // found, and creation still succeeds.
                        if (oData != null)
                        {
                            if (!string.IsNullOrEmpty(oData.Material))
                            {
                                var materialActual = HelperMethods.RegisterMaterialForASElement(oData.Material, doc);
                                SCAssert.Assert((oData.Material == materialActual), "Material for AS element not registered in map!");
                            }
                        }

                        oExData.CS = oExData.CS;
                        bCreatedAllOk = true;
                    }
                }
            }
            catch (Exception ex)
            {
                SCAssert.Assert(false, ex);
            }

            return bCreatedAllOk;
        }
    }
}
