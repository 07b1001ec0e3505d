/*
 * PropertyMappingPair pairs a Revit built-in parameter id with a P&ID property name.
 * PipePropertyUpdater is a dynamic-model updater for Pipe elements. When pipes are added or
 * changed while a P&ID project is selected, Execute records added ids in the document's instance
 * mapping storage during part placing. If the visible dockable window shows the parts list for a
 * selected line, Execute also removes out-of-order mappings for that line. The storage is saved
 * once at the end, and only if either step changed it. Register and UnRegister manage the instance
 * kept in s_updater.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using Newtonsoft.Json;
using System;

namespace RevitModelingHost
{
    // PropertyMappingPair serves storing a mapping pair between RevitBuiltIn Parameter Id and PnId property name strings.
    public class PropertyMappingPair
    {
        public BuiltInParameter revitBuiltInParamId { get; set; }
        public string PnIDPropertyName { get; set; }

        public PropertyMappingPair(BuiltInParameter revitParamId, string pnIdPropertyName)
        {
            revitBuiltInParamId = revitParamId;
            PnIDPropertyName = pnIdPropertyName;
        }
    }

    public class PipePropertyUpdater : IUpdater
    {
        public static IUpdater s_updater;

        UpdaterId m_updaterId;

        public PipePropertyUpdater(AddInId addinId)
        {
            m_updaterId = new UpdaterId(addinId, new Guid("7AB43114-025E-4e16-AD71-D91907D42F29"));
        }

        public void Execute(UpdaterData data)
        {
            Document doc = data.GetDocument();
            // GlobalInfo.s_UIApplication is needed later for the dockable window check;
            // AvailabilityNoOpenDocument.IsCommandAvailable is one place that assigns it.
            if (null == doc
                || null == GlobalInfo.s_UIApplication)
            {
                return;
            }
            PnIDModeler.Models.PnIdModelerContext context = PnIDModeler.Models.PnIdModelerContext.getPnIdModelerContext();
            if (null == context || null == context.SelectedProject)
            {
                return;
            }

            DocumentInstancemappingData dataUtil = new DocumentInstancemappingData(doc);

            // Collects the outcome of both steps so saveData runs at most once per call.
            bool bChanged = false;
            if (null != PnIdPlacingEventHandler.s_eHandler &&
               null != PnIdPlacingEventHandler.s_eHandler.PartViewModel)
            {
                // Update the mapping data storage.
                bool bNewMapping = dataUtil.updateMappingDataFromAddIds(data.GetAddedElementIds());
                if (bNewMapping)
                {
                    bChanged = true;
                }
            }

            // The cleanup needs both a selected drawing and a selected line, because it works on
            // that line's id.
            if (null != context.SelectedDrawing
                && null != context.SelectedLineInfo)
            {
                if (DockableWindowUtils.IsDockableWindowVisible(GlobalInfo.s_UIApplication)
                    && null != PnIDModeler.ClientApp.ModelerViewModel
                    && null != PnIDModeler.ClientApp.ModelerViewModel.CurrentPage)
                {
                    PnIDModeler.ViewModels.ViewerPanelViewModel panelModel = PnIDModeler.ClientApp.ModelerViewModel.CurrentPage
                        as
                        PnIDModeler.ViewModels.ViewerPanelViewModel;

                    // Only the parts list panel triggers the cleanup; other panels of the viewer
                    // page leave the mappings unchanged.
                    if (null != panelModel
                        && panelModel.CurrentPanel is PnIDModeler.ViewModels.PartsListViewModel)
                    {
                        PnIdMappingHelper mappingHelper = new PnIdMappingHelper(doc, dataUtil);
                        // Returns true when some mapping of the selected line was removed, which
                        // marks the storage for saving.
                        if (mappingHelper.RemoveAllMisOrderMapping(context.SelectedLineInfo.LineId))
                        {
                            bChanged = true;
                        }
                    }
                }
            }

            if (bChanged)
            {
                dataUtil.saveData();
            }
        }

        public string GetAdditionalInformation()
        {
            return "Update the newly created pipe property";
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
            return GetType().FullName;
        }

        public static void RegisterPipePropertyUpdater(UIControlledApplication application)
        {
            if (null == application)
            {
                return;
            }

            s_updater = new PipePropertyUpdater(application.ActiveAddInId);

            UpdaterRegistry.RegisterUpdater(s_updater);

            // Updater is triggered when this type of elements added to revit document.
            ElementClassFilter elementFilter = new ElementClassFilter(typeof(Pipe));
            // Two triggers make Execute run on pipe edits as well as new pipes; the added-id list
            // holds only new pipes, so an edit mainly drives the out-of-order cleanup.
            UpdaterRegistry.AddTrigger(s_updater.GetUpdaterId(), elementFilter, Element.GetChangeTypeAny());
            UpdaterRegistry.AddTrigger(s_updater.GetUpdaterId(), elementFilter, Element.GetChangeTypeElementAddition());
        }

        public static void UnRegisterPipePropertyUpdater(UIControlledApplication application)
        {
            if (null != application && null != s_updater)
            {
                UpdaterRegistry.UnregisterUpdater(s_updater.GetUpdaterId());
                s_updater = null;
            }
        }
    }
}
