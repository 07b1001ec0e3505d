/*
 * Runs as a Revit dynamic-model updater on newly added family instances while a P&ID part is being
 * placed. It first records the added element ids in the document's instance mapping storage. For
 * pipe accessories and mechanical equipment, it then copies the placed part's P&ID "Tag" value
 * into every Revit parameter that the property mapping assigns to the Tag.
 * RegisterAccessoryAndEquipmentPropertyUpdater creates the instance held in s_updater, registers
 * it and attaches the addition trigger; UnRegisterAccessoryAndEquipmentPropertyUpdater removes it.
 * Execute acts only while the static PnIdPlacingEventHandler.s_eHandler holds a PartViewModel.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Linq;
using RevitModelingHost.ViewModels;
using System;

namespace RevitModelingHost
{
    public class AccessoryAndEquipmentPropertyUpdater : IUpdater
    {
        /// <summary>
        /// Holds the registered instance between register and unregister; it is reset to null on
        /// unregister, so a second unregister call does nothing.
        /// </summary>
        public static IUpdater s_updater;

        UpdaterId m_updaterId;

        public AccessoryAndEquipmentPropertyUpdater(AddInId addinId)
        {
            // The fixed GUID and the add-in id form the identity that AddTrigger and
            // UnregisterUpdater later look up through GetUpdaterId.
            m_updaterId = new UpdaterId(addinId, new Guid("E8163832-9FBB-4B19-9A6A-389B9F061C59"));
        }

        /// <summary>
        /// Checks run cheapest first: placing state, then P&amp;ID project context, then the stored
        /// property mapping. Any missing one ends the call before the mapping storage is touched.
        /// </summary>
        public void Execute(UpdaterData data)
        {
            // Throw out quickly, in case the user doesn't intend to place anything in the document right now.
            if (null == PnIdPlacingEventHandler.s_eHandler ||
                null == PnIdPlacingEventHandler.s_eHandler.PartViewModel)
            {
                return;
            }
            // Throw out quickly too, in case of no login with P&ID file opened.
            PnIDModeler.Models.PnIdModelerContext context = PnIDModeler.Models.PnIdModelerContext.getPnIdModelerContext();
            if (null == context || null == context.SelectedProject)
            {
                return;
            }
            // If there is no properties mapping, return as well.
            Document doc = data.GetDocument();
            System.Collections.ObjectModel.ObservableCollection<PropertyMapping> pnidToRevitMappingData = SettingsDialogViewModel.getPropertyMappingData(doc);
            if (null == pnidToRevitMappingData || pnidToRevitMappingData.Count < 1)
                return;

            // Wraps the mapping storage of this document; the added ids are merged into it before
            // any parameter is written.
            DocumentInstancemappingData dataUtil = new DocumentInstancemappingData(doc);
            if (null != PnIdPlacingEventHandler.s_eHandler &&
               null != PnIdPlacingEventHandler.s_eHandler.PartViewModel)
            {
                // Update the mapping data storage.
                bool bChanged = dataUtil.updateMappingDataFromAddIds(data.GetAddedElementIds());
                // Saves only when updateMappingDataFromAddIds reports a change, so a trigger with
                // nothing new causes no write.
                if (bChanged)
                {
                    dataUtil.saveData();
                }
            }

            // Without a PartRow there is no tag source, so only the storage update above happens.
            if (null == PnIdPlacingEventHandler.s_eHandler.PartViewModel.PartRow)
            {
                return;
            }

            foreach (ElementId eld in data.GetAddedElementIds())
            {
                Element el = doc.GetElement(eld);
                FamilyInstance fInst = el as FamilyInstance;
                if (null != fInst)
                {
                    // Only these two categories receive the tag; any other added family instance
                    // is left as placed.
                    if (fInst.Category.BuiltInCategory == BuiltInCategory.OST_PipeAccessory ||
                        fInst.Category.BuiltInCategory == BuiltInCategory.OST_MechanicalEquipment)
                    {
                        // Found a newly created accessory or equipment
                        var mappingType = TabbedObjectMappingViewModel.MappingType.eMechanical;
                        // mappingType starts as eMechanical and switches for accessories, so a
                        // mapping row applies only to its own category; for example, a Tag row of
                        // type eMechanical is not applied to an added pipe accessory.
                        if (fInst.Category.BuiltInCategory == BuiltInCategory.OST_PipeAccessory)
                        {
                            mappingType = TabbedObjectMappingViewModel.MappingType.ePipeAccessory;
                        }

                        if (PnIdPlacingEventHandler.s_eHandler.PartViewModel.PartRow.Properties.ContainsKey("Tag"))
                        {
                            // And then find the part's PnId tag.
                            string sValue = (PnIdPlacingEventHandler.s_eHandler.PartViewModel.PartRow.Properties["Tag"] as string);
                            if (!string.IsNullOrEmpty(sValue))
                            {
                                // Find the right mapping from PnId Tag to the Revit property
                                foreach (PropertyMapping propertyMap in pnidToRevitMappingData)
                                {
                                    // Every matching row is applied, so one tag can fill several
                                    // Revit parameters.
                                    if (propertyMap.PnIDPropertyName == Resources.ResourceMain.Tag
                                        && propertyMap.MappingType == mappingType)
                                    {
                                        // Set the Revit property from the part's PnId tag.
                                        Parameter param = fInst.get_Parameter(propertyMap.RevitPropertyID);
                                        // Writes only to text parameters; a missing parameter or
                                        // one of another data type is skipped instead of calling
                                        // Set.
                                        if (null != param
                                            && param.Definition.GetDataType() == SpecTypeId.String.Text)
                                        {
                                            param.Set(sValue);
                                        }
                                    }
                                        
                                }
                            }
                        }
                    }
                }
            }
        }

        public string GetAdditionalInformation()
        {
            return "Update the newly created accessory or equipment property";
        }

        public ChangePriority GetChangePriority()
        {
            return ChangePriority.Annotations;
        }

        public UpdaterId GetUpdaterId()
        {
            return m_updaterId;
        }

        public string GetUpdaterName()
        {
            // The runtime type's full name is used as the display name.
            return GetType().FullName;
        }

        public static void RegisterAccessoryAndEquipmentPropertyUpdater(UIControlledApplication application)
        {
            if (null == application)
            {
                return;
            }

            s_updater = new AccessoryAndEquipmentPropertyUpdater(application.ActiveAddInId);

            UpdaterRegistry.RegisterUpdater(s_updater);

            // Updater is triggered when this type of elements added to revit document.
            ElementClassFilter elementFilter = new ElementClassFilter(typeof(FamilyInstance));
            // Fires only on addition of FamilyInstance elements; edits to existing instances do
            // not re-copy the tag, and category filtering happens inside Execute.
            UpdaterRegistry.AddTrigger(s_updater.GetUpdaterId(), elementFilter, Element.GetChangeTypeElementAddition());
        }

        public static void UnRegisterAccessoryAndEquipmentPropertyUpdater(UIControlledApplication application)
        {
            if (null != application && null != s_updater)
            {
                UpdaterRegistry.UnregisterUpdater(s_updater.GetUpdaterId());
                s_updater = null;
            }
        }
    }
}
