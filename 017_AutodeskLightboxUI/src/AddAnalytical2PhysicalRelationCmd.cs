using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;

using Autodesk.LightboxDB;

namespace Autodesk.LightboxUI
{
#if INTERNAL_CMDS
    class AddAnalytical2PhysicalRelationCmd : LBCmdBinding
    {
        Reference _selectedReference;

        internal AddAnalytical2PhysicalRelationCmd(UIControlledApplication application) : base(application, "ID_COORDINATION_ADD_LOCAL_ASSOCIATION") { }

        protected override void CanExecuteImpl(object sender, CanExecuteEventArgs args)
        {
            bool bCanBeExecuted = false;

            UIApplication app = sender as UIApplication;
            UIDocument uidoc = app?.ActiveUIDocument;

            if (uidoc?.Document != null && !uidoc.Document.IsFamilyDocument && !Revit.ApplicationServices.Application.IsDebugModeSet("EnableOldAnalyticalModel"))
            {
                Selection sel = uidoc.Selection;

                if (sel != null)
                {
                    IList<Reference> refs = sel.GetReferences();
                    if (refs.Count == 1)
                    {
                        Reference reference = refs.ToList().First();
                        Element elem = uidoc.Document.GetElement(reference.ElementId);
                        if (elem != null)
                        {
                            bCanBeExecuted = new Filters.AnalyticalElementSelectionFilter(true, null).AllowElement(elem);
                            if (bCanBeExecuted)
                            {
                                _selectedReference = reference;
                            }
                        }
                    }
                }
            }
            args.CanExecute = bCanBeExecuted;
        }
        protected override void ExecuteImpl(object sender, ExecutedEventArgs args)
        {
            UIApplication app = sender as UIApplication;
            UIDocument uidoc = app?.ActiveUIDocument;

            if (_selectedReference != null && uidoc != null)
            {
                ISelectionFilter filter = new Filters.PhysicalElementSelectionFilter(true, null);
                string strPickTitle = Properties.Resources.String_PickPhysicalElement;
                // create local id for analytical element
                string strAnalyticalLocalId = Utils.GetIdFor_Reference_ToLocalElement(uidoc.Document, _selectedReference);

                Reference newSelectedRef = uidoc.Selection.PickObject(ObjectType.Element, filter, strPickTitle);
                if (newSelectedRef != null)
                {
                    string strPhysicalLocalId = Utils.GetIdFor_Reference_ToLocalElement(uidoc.Document, newSelectedRef);

                    // create association transaction
                    using (Transaction t = new Transaction(uidoc.Document, Properties.Resources.String_Analytical2PhysicalRelation))
                    {
                        t.Start();

                        if (!RevitAssociationsHelper.AddLocalAssociation(uidoc.Document, strAnalyticalLocalId, strPhysicalLocalId))
                        {
                            FailureMessage failure = new FailureMessage(RvtFailureMessages.CanNotCreateAssociation);
                            ICollection<ElementId> failids = new List<ElementId>();
                            failids.Add(_selectedReference.ElementId);
                            failids.Add(newSelectedRef.ElementId);
                            failure.SetFailingElements(failids);
                            uidoc.Document.PostFailure(failure);
                        }

                        t.Commit();
                    }
                }

            uidoc.Selection.SetReferences(new List<Reference>() { _selectedReference });
            uidoc.RefreshActiveView();
            }
        }
    }
#endif // INTERNAL_CMDS
}
