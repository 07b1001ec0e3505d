/*
 * Moves the edits made in the view sheet set dialog into the Revit document and builds the lists
 * the dialog shows. GetViewSheetSetList and GetPrintableViews read the document to fill the view
 * model, with the in-session entity placed first. SaveViewSheetSets then applies deletions, the
 * current set's rename and view changes, and creations through ViewSheetSetUIData inside one
 * transaction, and records which set is the default or the in-session one. The private helpers
 * translate the dialog's view ids into the views' element ids before they reach data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.Addin.ViewSheetSetUI.Model;
using Autodesk.Revit.Addin.ViewSheetSetUI.Properties;
using Autodesk.Revit.Addin.ViewSheetSetUI.ViewModel;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Autodesk.Revit.Addin.ViewSheetSetUI.Controller
{
    [Transaction(TransactionMode.Manual)]
    internal static class ViewSheetSetUtility
    {
        /// <summary>
        /// Returns the transaction status. When a data call fails, it returns Error from inside the
        /// using block without committing, and disposing an uncommitted Revit transaction rolls it
        /// back, so the partial changes are discarded. Suspended stays true for the whole save and
        /// is reset either on a failed start or in the finally block.
        /// </summary>
        public static TransactionStatus SaveViewSheetSets(
            Document doc, ViewSheetSetUIData data, ViewSheetSetViewModel viewSheetSetViewModel,
            ICollection<ViewSheetSetEntity> viewToBeDeleted, bool isSavingToSettings)
        {
            viewSheetSetViewModel.Suspended = true;

            using (var trans = new Transaction(doc, Resources.STR_SaveViewSheetSets_Transaction_Name))
            {
                var status = trans.Start();
                // If the transaction cannot start, the user sees an error, nothing is written, and
                // the start status itself is returned.
                if (status != TransactionStatus.Started)
                {
                    new TaskDialog(Resources.STR_Error)
                    {
                        MainInstruction = Resources.STR_SaveSetFailedMessage,
                        TitleAutoPrefix = false
                    }.Show();

                    viewSheetSetViewModel.Suspended = false;
                    return status;
                }

                try
                {
                    // Process Deletion first regardless of the moment of creation.
                    foreach (var vss in viewToBeDeleted)
                    {
                        // Deletions run before any creation, and the first failed delete aborts
                        // the whole save. The list is cleared only after every delete has
                        // succeeded, so a failed save keeps it for the next attempt.
                        if (!data.Delete(vss.ViewSheetSet.Id))
                        {
                            return TransactionStatus.Error;
                        }
                    }

                    viewToBeDeleted.Clear();

                    // The current set's own edits are written only when saving to settings and the
                    // current entity is an existing saved set. In-session entities and newly
                    // created entities are handled further down.
                    if (isSavingToSettings && viewSheetSetViewModel.CurrentViewSheetSetEntity is ViewSheetSetEntity)
                    {
                        var entity = viewSheetSetViewModel.CurrentViewSheetSetEntity as ViewSheetSetEntity;

                        bool isSaveSucceed = false;
                        var elementId = entity.ViewSheetSet.Id;
                        // A rename is attempted only when the edited name differs from the stored
                        // name, using a culture-sensitive, case-sensitive comparison. A successful
                        // rename flags the entity for a refresh.
                        if (string.Compare(entity.Name, entity.ViewSheetSet.Name) != 0)
                        {
                            if (!data.Rename(elementId, entity.Name))
                            {
                                return TransactionStatus.Error;
                            }

                            isSaveSucceed = true;
                        }

                        // Auto-sorted sets store the schema ids and the views in PrintableViews
                        // order. For example, ViewIds [C, A] with printable views ordered A, B, C
                        // yields the ids of A and then C. Manual sets below are written only if
                        // the stored set is automatic or its view list differs from the edited
                        // one.
                        if (entity.IsAutoSort)
                        {
                            var viewIdsInUI = GetViewIdsInUI(viewSheetSetViewModel.PrintableViews, entity.ViewIds);
                            if (!data.Save(elementId,
                                entity.SheetSchemaId,
                                entity.ViewSchemaId,
                                viewIdsInUI))
                            {
                                return TransactionStatus.Error;
                            }

                            isSaveSucceed = true;
                        }
                        else if (entity.ViewSheetSet.IsAutomatic ||
                            !entity.ViewIds.SequenceEqual(entity.ExtractViewIds(entity.ViewSheetSet)))
                        {
                            // In the manual case the entity's own ViewIds order is kept, and each
                            // id is mapped to its view's element id. Ids with no matching
                            // printable view are dropped.
                            var viewIdsInUI = new List<ElementId>();
                            foreach (var viewId in entity.ViewIds)
                            {
                                var viewEntity = viewSheetSetViewModel.PrintableViews.SingleOrDefault(v => v.Id == viewId);
                                if (viewEntity != null)
                                {
                                    viewIdsInUI.Add(viewEntity.View.Id);
                                }
                            }

                            if (!data.Save(elementId, viewIdsInUI))
                            {
                                return TransactionStatus.Error;
                            }

                            isSaveSucceed = true;
                        }

                        // The entity is refreshed from the saved element only when a rename or a
                        // save actually happened.
                        if (isSaveSucceed)
                        {
                            entity.CopyFrom(doc.GetElement(elementId) as ViewSheetSet);
                        }
                    }

                    // Process Creation
                    var vssEntities = viewSheetSetViewModel.ViewSheetSets;
                    NewlyCreatedViewSheetSetEntity newBornVssEntity = null;
                    // ToList takes a snapshot because the loop removes items from vssEntities and
                    // adds items to it, which would break a live enumeration.
                    var newlyCreateVssEntity = vssEntities.OfType<NewlyCreatedViewSheetSetEntity>().ToList();
                    foreach (var vss in newlyCreateVssEntity)
                    {
                        ElementId id;
                        // Saving to settings stores the entity's edited values. Otherwise the
                        // stored set gets the Born values, and the edited values go to the
                        // in-session state further down.
                        if (isSavingToSettings)
                        {
                            id = CreateViewSheetSet(data, viewSheetSetViewModel, vss.Name, vss.ViewIds, vss.IsAutoSort,
                                vss.SheetSchemaId, vss.ViewSchemaId);
                        }
                        else
                        {
                            id = CreateViewSheetSet(data, viewSheetSetViewModel, vss.Name, vss.BornViewIds, vss.BornIsAutoSort,
                                vss.BornSheetSchemaId, vss.BornViewSchemaId);
                        }

                        // If the returned id does not resolve to a ViewSheetSet, the save is
                        // aborted.
                        if (!(doc.GetElement(id) is ViewSheetSet createdViewSheetSet))
                        {
                            return TransactionStatus.Error;
                        }
                        else
                        {
                            // The placeholder entity is swapped for one that wraps the created
                            // set. If the placeholder was the current entity, a copy of its edited
                            // values is kept in newBornVssEntity before the current entity is
                            // replaced.
                            vssEntities.Remove(vss);
                            var createdVssEntity = new ViewSheetSetEntity(createdViewSheetSet);
                            vssEntities.Add(createdVssEntity);
                            if (viewSheetSetViewModel.CurrentViewSheetSetEntity == vss)
                            {
                                // Keep track of current view entity to use its view ids and is auto sort
                                // for inSession view set afterwards
                                newBornVssEntity = new NewlyCreatedViewSheetSetEntity(vss.Name, vss.ViewIds, vss.IsAutoSort,
                                    vss.SheetSchemaId, vss.ViewSchemaId);
                                viewSheetSetViewModel.CurrentViewSheetSetEntity = createdVssEntity;
                            }
                        }
                    }

                    vssEntities = new ObservableCollection<IViewSheetSetEntity>(
                        vssEntities.OrderBy(vss => vss.Name));

                    // When the current entity is in-session, or the save is not to settings, no
                    // default set is stored. The in-session state then takes the current entity's
                    // view ids, sort mode and schemas, or the values kept from a just-created
                    // current set, because that set's replacement entity may hold Born values.
                    // Otherwise a saved current set becomes the default, and anything else clears
                    // it.
                    if (viewSheetSetViewModel.CurrentViewSheetSetEntity is InSessionViewSheetSetEntity ||
                        !isSavingToSettings)
                    {
                        data.SetDefaultViewSheetSetId(ElementId.InvalidElementId);
                        if (newBornVssEntity == null)
                        {
                            data.SetInSessionViewIds(viewSheetSetViewModel.CurrentViewSheetSetEntity.ViewIds.ToList());
                            data.SetInSessionIsAutoSortMode(viewSheetSetViewModel.CurrentViewSheetSetEntity.IsAutoSort);
                            data.SetInSessionAutoSortSchemas(viewSheetSetViewModel.CurrentViewSheetSetEntity.SheetSchemaId,
                                viewSheetSetViewModel.CurrentViewSheetSetEntity.ViewSchemaId);
                        }
                        else
                        {
                            data.SetInSessionViewIds(newBornVssEntity.ViewIds.ToList());
                            data.SetInSessionIsAutoSortMode(newBornVssEntity.IsAutoSort);
                            data.SetInSessionAutoSortSchemas(newBornVssEntity.SheetSchemaId, newBornVssEntity.ViewSchemaId);
                        }
                    }
                    else if (viewSheetSetViewModel.CurrentViewSheetSetEntity is ViewSheetSetEntity)
                    {
                        data.SetDefaultViewSheetSetId(
                            ((viewSheetSetViewModel.CurrentViewSheetSetEntity as ViewSheetSetEntity)
                            .ViewSheetSet).Id);
                    }
                    else
                    {
                        data.SetDefaultViewSheetSetId(ElementId.InvalidElementId);
                    }

                    // An Autodesk InvalidOperationException skips the remaining steps but still
                    // reaches Commit below, so everything done before the exception is kept.
                    data.UseCurrentElement();
                }
                catch (Autodesk.Revit.Exceptions.InvalidOperationException)
                {
                    // This generally happens when attempting to write to a model in a workshared
                    // document that is not checked out to the user. Ignore.
                }
                finally
                {
                    viewSheetSetViewModel.Suspended = false;
                }

                return trans.Commit();
            }
        }

        /// <summary>
        /// This method is to ensure to pick the sheet considering the sheet file path
        /// from the model views with its view ids when there is any view ids in the window
        /// with external file path.
        /// </summary>
        private static ElementId CreateViewSheetSet(
            ViewSheetSetUIData data,
            ViewSheetSetViewModel viewSheetSetViewModel,
            string setName, IList<ElementId> viewIds,
            bool isAutoSort,
            ElementId sheetSchemaId, ElementId viewSchemaId)
        {
            var viewIdsInUI = GetViewIdsInUI(viewSheetSetViewModel.PrintableViews, viewIds);

            ElementId id;
            // Auto-sorted sets get both schema ids and the views in PrintableViews order, while
            // manual sets get the same ordered list without schemas. The returned id is passed
            // back unchecked, and the caller verifies that it resolves to a ViewSheetSet.
            if (isAutoSort)
            {
                id = data.Create(setName, sheetSchemaId, viewSchemaId, viewIdsInUI);
            }
            else
            {
                id = data.Create(setName, viewIdsInUI);
            }

            return id;
        }

        private static IList<ElementId> GetViewIdsInUI(IEnumerable<ViewEntity> viewEntities, IEnumerable<ElementId> viewIds)
        {
            // Keeps the entities whose Id is in viewIds, in the order of viewEntities rather than
            // of viewIds, and returns each one's View.Id. Ids with no matching entity are dropped.
            return viewEntities
                .Where(ve => viewIds.Contains(ve.Id))
                .Select(v => v.View.Id).ToList();
        }

        /// <summary>
        /// With no document an empty list is returned. Otherwise the in-session entity, built from
        /// the in-session values stored in data, comes first, followed by each ViewSheetSet in the
        /// document in collector order.
        /// </summary>
        public static IList<IViewSheetSetEntity> GetViewSheetSetList(Document doc, ViewSheetSetUIData data)
        {
            var vssEntities = new List<IViewSheetSetEntity>();

            if (doc == null)
            {
                return vssEntities;
            }

            IList<ElementId> inSessionViewIds = data.GetInSessionViewIds();
            var newBornVssEntity = new InSessionViewSheetSetEntity(inSessionViewIds,
                data.GetInSessionIsAutoSortMode(), data.GetInSessionSheetSchemaId(),
                data.GetInSessionViewSchemaId());
            vssEntities.Add(newBornVssEntity);

            var collector = new FilteredElementCollector(doc);
            FilteredElementIterator iter = collector.OfClass(typeof(ViewSheetSet)).GetElementIterator();
            while (iter.MoveNext())
            {
                var vss = iter.Current as ViewSheetSet;
                if (vss != null)
                {
                    var vssEntity = new ViewSheetSetEntity(vss);
                    vssEntities.Add(vssEntity);
                }
            }

            return vssEntities;
        }

        /// <summary>
        /// Gets the sheets from the document.
        /// </summary>
        /// <param name="doc">The document.</param>
        public static ObservableCollection<ViewEntity> GetPrintableViews(Document doc)
        {
            // The SortedSet orders the views with ViewEntitySequenceComparer and silently ignores
            // any entity the comparer treats as equal to one already added.
            var viewSetEntities = new SortedSet<ViewEntity>(new ViewEntitySequenceComparer());

            if (doc == null)
            {
                return new ObservableCollection<ViewEntity>(viewSetEntities);
            }

            var collector = new FilteredElementCollector(doc);
            FilteredElementIterator iter = collector.OfClass(typeof(Autodesk.Revit.DB.View)).GetElementIterator();
            while (iter.MoveNext())
            {
                var view = iter.Current as View;
                // Only printable views are wrapped. A view whose ViewEntity constructor throws
                // NotSupportedException is skipped and not listed.
                if (view != null && view.CanBePrinted)
                {
                    try
                    {
                        viewSetEntities.Add(new ViewEntity(view));
                    }
                    catch (NotSupportedException)
                    {
                        // This is a tolerance exception, need to catch all the view types
                        // that are not supported for view sheet set. Currently the only
                        // known one is ProjectBrowser view.
                    }
                }
            }

            return new ObservableCollection<ViewEntity>(viewSetEntities);
        }
    }
}
