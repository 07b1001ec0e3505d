/*
 * Keeps an editable copy of a view/sheet set's contents (the ordered view ids, the auto-sort flag
 * and the view and sheet schema ids) behind one abstract type, so one list can hold sets of
 * different origins. Three kinds exist: a set created in the dialog and not yet in the model,
 * which always reports a change and reverts to its construction values; a set mirroring an
 * existing ViewSheetSet element, which compares itself against the model and reverts by re-reading
 * it; and the in-session set, which cannot be renamed and never reports a change.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.Addin.ViewSheetSetUI.Properties;

namespace Autodesk.Revit.Addin.ViewSheetSetUI.Model
{
    public abstract class AbstractViewSheetSetEntity : IViewSheetSetEntity, INotifyPropertyChanged
    {

        public abstract string Name
        {
            get;
            set;
        }

        public abstract bool InSession
        {
            get;
        }

        public abstract ElementId Id
        {
            get;
        }

        public abstract bool IsModified
        {
            get;
        }

        /// <summary>
        /// ViewIds, IsAutoSort and the two schema ids form the editable local copy; setting them
        /// raises no PropertyChanged, only the Name setters do.
        /// </summary>
        public IList<ElementId> ViewIds
        {
            get;
            set;
        }

        public bool IsAutoSort
        {
            get;
            set;
        }

        public ElementId ViewSchemaId
        {
            get;
            set;
        }

        public ElementId SheetSchemaId
        {
            get;
            set;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Keeps the order of OrderedViewList, which the manual-sort comparison in IsModified
        /// relies on.
        /// </summary>
        public List<ElementId> ExtractViewIds(IViewSheetSet viewSheetSet)
        {
            return (from view in viewSheetSet.OrderedViewList select view.Id).ToList();
        }

        public abstract void Revert();

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    public class NewlyCreatedViewSheetSetEntity : AbstractViewSheetSetEntity
    {
        private string _name;
        /// <summary>
        /// The Born values snapshot the constructor arguments so Revert can return to them.
        /// </summary>
        public bool BornIsAutoSort { get; }
        public ElementId BornSheetSchemaId { get; }
        public ElementId BornViewSchemaId { get; }
        public IList<ElementId> BornViewIds { get; }
        public NewlyCreatedViewSheetSetEntity(string name, IList<ElementId> viewIds,
                                              bool isAutoSort, ElementId sheetSchemaId, ElementId viewSchemaId)
        {
            _name = name;
            IsAutoSort = isAutoSort;
            SheetSchemaId = sheetSchemaId;
            ViewSchemaId = viewSchemaId;
            // Two separate copies, so editing ViewIds or the caller's list leaves BornViewIds
            // unchanged.
            ViewIds = new List<ElementId>(viewIds);
            BornIsAutoSort = isAutoSort;
            BornSheetSchemaId = sheetSchemaId;
            BornViewSchemaId = viewSchemaId;
            BornViewIds = new List<ElementId>(viewIds);
        }

        public override string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public override bool InSession => false;

        public override ElementId Id => ElementId.InvalidElementId;

        public override bool IsModified => true;

        /// <summary>
        /// Restores content from the snapshot with a fresh list so later edits cannot reach
        /// BornViewIds; Name is left as it is.
        /// </summary>
        public override void Revert()
        {
            IsAutoSort = BornIsAutoSort;
            SheetSchemaId = BornSheetSchemaId;
            ViewSchemaId = BornViewSchemaId;
            ViewIds = new List<ElementId>(BornViewIds);
        }
    }

    /// <summary>
    /// Mirrors an existing ViewSheetSet element and compares itself with it on demand.
    /// </summary>
    public class ViewSheetSetEntity : AbstractViewSheetSetEntity
    {
        private string _name;

        public ViewSheetSetEntity(ViewSheetSet viewSheetSet)
        {
            CopyFrom(viewSheetSet);
        }

        /// <summary>
        /// Re-reads every field, name included, from the element; the constructor uses it, and it
        /// can be called again to resynchronise.
        /// </summary>
        public void CopyFrom(ViewSheetSet viewSheetSet)
        {
            ViewSheetSet = viewSheetSet;
            IsAutoSort = viewSheetSet.IsAutomatic;
            SheetSchemaId = viewSheetSet.SheetOrganizationId;
            ViewSchemaId = viewSheetSet.ViewOrganizationId;
            _name = viewSheetSet.Name;
            ViewIds = ExtractViewIds(viewSheetSet);
        }

        public override string Name
        {
            get
            {
                return _name;
            }

            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public override bool InSession => false;

        /// <summary>
        /// Reads the id from the wrapped element, so ViewSheetSet must be set before Id is used.
        /// </summary>
        public override ElementId Id => ViewSheetSet.Id;

        public ViewSheetSet ViewSheetSet { get; set; }

        public override bool IsModified
        {
            get
            {
                // Read fresh from the model on each call. A new name counts as a change. With auto sort, both schema ids are
                // checked and the ids are compared as sets. With manual sort, order counts. For
                // example, model [A, B] against local [B, A] matches under auto sort but not under
                // manual sort.
                var viewIdsInModel = ExtractViewIds(ViewSheetSet);

                //if AutoSort, test schema and viewIds
                //if Manual, test viewIds
                return _name != ViewSheetSet.Name 
                    || ((IsAutoSort && (ViewSchemaId != ViewSheetSet.ViewOrganizationId ||
                                      SheetSchemaId != ViewSheetSet.SheetOrganizationId ||
                                      ViewIds.Except(viewIdsInModel).Count() != 0 ||
                                      viewIdsInModel.Except(ViewIds).Count() != 0))
                         || (!IsAutoSort && !ViewIds.SequenceEqual(viewIdsInModel)));
            }
        }

        /// <summary>
        /// Discards local content edits by re-reading sort mode, schema ids and view order from the
        /// model; unlike CopyFrom it keeps the local name, so a rename still counts as a
        /// modification.
        /// </summary>
        public override void Revert()
        {
            IsAutoSort = ViewSheetSet.IsAutomatic;
            SheetSchemaId = ViewSheetSet.SheetOrganizationId;
            ViewSchemaId = ViewSheetSet.ViewOrganizationId;
            ViewIds = ExtractViewIds(ViewSheetSet);
        }
    }

    /// <summary>
    /// Stands for the in-session selection: its name is a fixed resource string, it has no element
    /// id, it never reports changes and Revert does nothing.
    /// </summary>
    public class InSessionViewSheetSetEntity : AbstractViewSheetSetEntity
    {
        public InSessionViewSheetSetEntity(IList<ElementId> viewIds,
                                           bool isAutoSort, ElementId sheetSchemaId, ElementId viewSchemaId)
        {
            IsAutoSort = isAutoSort;
            SheetSchemaId = sheetSchemaId;
            ViewSchemaId = viewSchemaId;
            // Stores the caller's list itself rather than a copy, so changes made through either
            // are shared.
            ViewIds = viewIds;
        }

        public override string Name
        {
            get
            {
                return Resources.STR_InSession;
            }

            set
            {
                // Any rename attempt throws, since the name always comes from the resource string.
                throw new System.InvalidOperationException("Can not change a in-session set's name");
            }
        }

        public override bool InSession => true;

        public override ElementId Id => ElementId.InvalidElementId;

        public override bool IsModified => false;

        public override void Revert()
        {
        }
    }
}
