using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;

using Autodesk.CoordinationModelDB;

using Autodesk.LightboxDB;

namespace Autodesk.LightboxUI
{
#if INTERNAL_CMDS
    class HighlightRelationCounterpartsCmd : LBCmdBinding
    {
        IList<Reference> _selectedReferencesWithAssoc;
        internal HighlightRelationCounterpartsCmd(UIControlledApplication application) : base(application, "ID_COORDINATION_HIGHLIGHT_ASSOCIATIONS") { }

        protected override void CanExecuteImpl(object sender, CanExecuteEventArgs args)
        {
            bool bCanBeExecuted = false;

            UIApplication app = sender as UIApplication;
            UIDocument uidoc = app?.ActiveUIDocument;

            if (uidoc?.Document != null && !uidoc.Document.IsFamilyDocument)
            {
                Selection sel = uidoc.Selection;

                if (sel != null)
                {
                    IList<Reference> references = sel.GetReferences();
                    if(references != null && references.Count > 0)
                    {
                        bCanBeExecuted = Utils.KeepRvtReferencesWithAssociations(uidoc.Document, references, ref _selectedReferencesWithAssoc);
                    }
                }
            }
            args.CanExecute = bCanBeExecuted;
        }
        protected override void ExecuteImpl(object sender, ExecutedEventArgs args)
        {
            UIApplication app = sender as UIApplication;
            UIDocument uidoc = app?.ActiveUIDocument;

            if (uidoc != null && _selectedReferencesWithAssoc != null && _selectedReferencesWithAssoc.Any())
            {
                List<Reference> localObjectsWithAssoc = new List<Reference>();
                HashSet<HighlightHelper.ExternalDataInstanceObjectsHighlightData> ediObjsHighlightData = new HashSet<HighlightHelper.ExternalDataInstanceObjectsHighlightData>();

                // for each selected element search for associations
                foreach (Reference reference in _selectedReferencesWithAssoc)
                {
                    Element elem = uidoc.Document?.GetElement(reference.ElementId);
                    if(elem != null)
                    {
                        IList<Reference> lElemCounterpartsRefs = new List<Reference>();
                        Dictionary<ElementId, HashSet<string>> embDataRelatedLightboxIds = new Dictionary<ElementId, HashSet<string>>();
                        RevitAssociationsHelper.GetValidCounterpartsForElement(uidoc.Document, reference, ref lElemCounterpartsRefs, ref embDataRelatedLightboxIds);

                        if (lElemCounterpartsRefs != null && lElemCounterpartsRefs.Any())
                        {
                            localObjectsWithAssoc.AddRange(lElemCounterpartsRefs);
                        }
                        
                        if (Revit.ApplicationServices.Application.IsDebugModeSet("LinkCloudSvf") && 
                            embDataRelatedLightboxIds != null && embDataRelatedLightboxIds.Any())
                        {
                            BIM360ExternalDataTypeServer bim360EDAvailibilityServer = BIM360ExternalDataTypeServer.GetBIM360ExternalDataTypeServer();
                            if(bim360EDAvailibilityServer != null)
                            {
                                IDictionary<ElementId, ExternalDataInstance> instances = ExternalDataTypeManager.GetExternalDataInstances(uidoc.Document, BIM360ExternalDataTypeServer.Id);
                                if(instances != null && instances.Any())
                                {
                                    Color selecteditemsColor = ColorOptions.GetColorOptions().SelectionColor;
                                    foreach(KeyValuePair<ElementId, HashSet<string>> idedriKVP in embDataRelatedLightboxIds)
                                    {
                                        ElementId insId = idedriKVP.Key;
                                        ExternalDataInstance edi = null;
                                        if(instances.TryGetValue(insId, out edi))
                                        {
                                            HashSet<int> extnalObjects = HighlightHelper.GetRevitKeysForExternalLightboxIds(uidoc.Document, edi, idedriKVP.Value);
                                            if(extnalObjects != null && extnalObjects.Any())
                                            {
                                                HighlightHelper.ExternalDataInstanceObjectsHighlightData ediohd = new HighlightHelper.ExternalDataInstanceObjectsHighlightData()
                                                { InstanceId = insId, EDI = edi, ExternalObjects = extnalObjects, ObjectsColor = selecteditemsColor };

                                                ediObjsHighlightData.Add(ediohd);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                //highlight any local related objects
                if(localObjectsWithAssoc != null && localObjectsWithAssoc.Any())
                {
                    HighlightHelper.HighlightLocalElementWithSelectionColor(uidoc.Document, localObjectsWithAssoc);
                }
                
                //highlight any embedded custom data related objects (Link Cloud SVFs)
                if (ediObjsHighlightData.Any() && Revit.ApplicationServices.Application.IsDebugModeSet("LinkCloudSvf"))
                {
                    HighlightHelper.TemporaryHighlightObjects(uidoc.Document, ediObjsHighlightData, null);
                }
            }
        }
    }
#endif // INTERNAL_CMDS
}
