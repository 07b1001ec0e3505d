/*
 * Runs Lightbox association rules automatically when Revit elements of chosen categories are
 * created. InitializeAssistedAssociation registers one updater per rule triggered by element
 * creation, with triggers taken from the rule's category filters. Execute sends each newly added
 * element to the rules engine. An element whose bounding box is not yet available is remembered
 * and sent on a later call that reports it as modified. The remembered ids live in the updater
 * instance between calls.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

namespace Autodesk.LightboxUI
{
    internal class AssistedAssociationUpdater : IUpdater
    {
        private UpdaterId m_updaterId;
        /// <summary>
        /// Added elements whose bounding box was null; kept between calls so a later modification
        /// can run the rule once the box exists.
        /// </summary>
        private List<ElementId> m_elementIdsWithNoBB = new List<ElementId>();

        private const string RevitCategoryFilterName = "RevitCategory";
        /// <summary>
        /// C'tor.
        /// </summary>
        /// <param name="id">Add-In ID.</param>
        public AssistedAssociationUpdater(AddInId id, System.Guid ruleId)
        {
            // Each instance gets a fresh GUID, so every rule yields a distinct updater id under
            // the same add-in.
            m_updaterId = new UpdaterId(id, System.Guid.NewGuid());
            m_ruleId = ruleId;
        }

        /// <summary>
        /// The rule this updater passes to the rules engine for each element.
        /// </summary>
        System.Guid m_ruleId;
        /// <summary>
        /// Update method.
        /// </summary>
        public void Execute(UpdaterData data)
        {
            if (data == null)
                return;

            Document doc = data.GetDocument();
            if (doc == null || doc.IsFamilyDocument)
                return;

            // Pruning runs before this call's additions are recorded, so an element deferred now
            // survives until at least the next call.
            RemoveProcessedElementsFromList(doc, data);

            List<ElementId> elementsToProcess = new List<ElementId>();

            foreach (ElementId elementId in data.GetAddedElementIds())
            {
                var elem = doc.GetElement(elementId);
                if (elem == null)
                    continue;

                // Measured in the active view; a null box defers the element instead of processing
                // it.
                BoundingBoxXYZ bbox = elem.get_BoundingBox(doc.ActiveView);
                if (bbox == null) {
                    m_elementIdsWithNoBB.Add(elementId);
                    continue;
                }

                elementsToProcess.Add(elementId);
            }

            // The flag is checked after deferral, so when assisted association is off, added
            // elements are still deferred but nothing is sent to the rules engine.
            if (!AnalyticalToPhysicalAssociationManager.EnableAssistedAssociation)
                return;

            // A modified element is processed only if it was deferred earlier; it stays in the
            // list until a later call does not report it as modified.
            foreach (ElementId elementId in data.GetModifiedElementIds())
            {
                if (!m_elementIdsWithNoBB.Contains(elementId))
                    continue;

                elementsToProcess.Add(elementId);
            }

            foreach (ElementId analyticalElementId in elementsToProcess)
            {
                try
                {
                    // Each element runs separately; an exception for one is posted as a debug
                    // warning and the loop moves on.
                    Autodesk.LightboxDB.RulesEngine.ExecuteAssociationRule(doc, analyticalElementId, m_ruleId);
                }
                catch (System.Exception ex)
                {
                    Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(ex.Message, "Alex Sample", "1 Apr 2022");
                }
            }
        }

        /// <summary>
        /// Get additional information.
        /// </summary>
        /// <returns>Update info.</returns>
        public string GetAdditionalInformation()
        {
            return "Assisted Association updater: Reacts on Revit elements creation and starts Assisted Association";
        }

        /// <summary>
        /// Get updater priority.
        /// </summary>
        /// <returns>Updater priority info.</returns>
        public ChangePriority GetChangePriority()
        {
            return ChangePriority.InteriorWalls;
        }

        /// <summary>
        /// Updater unique ID.
        /// </summary>
        /// <returns>Updater Id.</returns>
        public UpdaterId GetUpdaterId()
        {
            return m_updaterId;
        }

        /// <summary>
        /// Updater name.
        /// </summary>
        /// <returns></returns>
        public string GetUpdaterName()
        {
            return "Assisted Association Updater";
        }

        /// <summary>
        /// Drops deferred ids that this call does not report as modified, and ids that no longer
        /// resolve to an element. Example: an element deferred in one call is kept in the next call
        /// only if that call also lists it as modified; otherwise it is dropped and never
        /// processed.
        /// </summary>
        private void RemoveProcessedElementsFromList(Document doc, UpdaterData data)
        {
            List<ElementId> elementIdsToDelete = new List<ElementId>();
            foreach (ElementId id in m_elementIdsWithNoBB)
            {
                if (data.GetModifiedElementIds().Contains(id))
                    continue;

                elementIdsToDelete.Add(id);
            }

            foreach (ElementId elementId in m_elementIdsWithNoBB)
            {
                var elem = doc.GetElement(elementId);
                if (elem != null)
                    continue;

                elementIdsToDelete.Add(elementId);
            }

            foreach (ElementId id in elementIdsToDelete)
            {
                m_elementIdsWithNoBB.Remove(id);
            }
        }
        
        /// <summary>
        /// Registers one optional updater per rule triggered by RevitElementCreated, skipping rule
        /// ids the manager cannot resolve, and appends each updater id to updatersIds. Registers
        /// nothing when there is no rules manager or no such rule.
        /// </summary>
        public static void InitializeAssistedAssociation(UIControlledApplication application, ref List<UpdaterId> updatersIds)
        {
            if (LightboxCore.Engine.RulesManager == null)
                return;

            // let's get all the rules that are for Revit.ElementCreated
            var rules = LightboxCore.Engine.RulesManager.GetRulesByTrigger(LightboxCore.Model.RuleTriggerEnum.RevitElementCreated);
            if (rules == null || rules.Count == 0)
                return;

            foreach (var ruleId in rules)
            {
                LightboxCore.Model.Rule rule = LightboxCore.Engine.RulesManager.GetRuleById(ruleId);
                if (rule == null)
                    continue;

                    // create updater instance
                AssistedAssociationUpdater elemAddedUpdater = new AssistedAssociationUpdater(application.ActiveAddInId, ruleId);
                UpdaterRegistry.RegisterUpdater(elemAddedUpdater);
                UpdaterRegistry.SetIsUpdaterOptional(elemAddedUpdater.GetUpdaterId(), true);

                // save update id - to remove it when document closes
                updatersIds.Add(elemAddedUpdater.GetUpdaterId());

                // register elements
                if (rule.Filters != null)
                {
                    // Only filters named RevitCategory add triggers, so a rule without one is
                    // registered but never fires.
                    foreach (var filter in rule.Filters)
                    {
                        // register to addition and modification - since some element are notified too early with an empty BoundingBoxXYZ
                        if (filter.Name.Equals(RevitCategoryFilterName))
                        {
                            try
                            {
                                // The filter value must be a BuiltInCategory member name;
                                // otherwise Enum.Parse throws, a debug warning is posted, and the
                                // remaining filters are still tried.
                                BuiltInCategory builtInCategory = (BuiltInCategory)System.Enum.Parse(typeof(BuiltInCategory), filter.Value);

                                var cat = new ElementCategoryFilter(builtInCategory);
                                UpdaterRegistry.AddTrigger(elemAddedUpdater.GetUpdaterId(), cat, Element.GetChangeTypeElementAddition());
                                UpdaterRegistry.AddTrigger(elemAddedUpdater.GetUpdaterId(), cat, Element.GetChangeTypeAny());
                            }
                            catch (System.Exception)
                            {
                                Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn("Invalid category in XML rules!", "Alex Sample", "19 Apr 2022");
                            }
                        }
                    }
                }
            }
        }

    }
}
