/*
 * Drives a dialog for editing view sheet sets. It loads the document's printable views and its
 * sheet sets, picks a starting set, and marks each view as included when the current set's ViewIds
 * holds its id. The 2D, 3D and sheet filter flags, the search text and the hide switch are static
 * members of ViewEntity, so each setter here writes that shared state and then asks the views to
 * raise Visible again. ViewFilterItem exposes one filter flag for binding and routes reads and
 * writes back to this view model. Switching sets reverts the old set, recomputes Included and
 * reorders PrintableViews, either by the set's sort schemas or with included views first.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Addin.ViewSheetSetUI.Controller;
using Autodesk.Revit.Addin.ViewSheetSetUI.Model;
using Autodesk.Revit.Addin.ViewSheetSetUI.Properties;

namespace Autodesk.Revit.Addin.ViewSheetSetUI.ViewModel
{
    /// <summary>
    /// Represents a view type filter option of the printable view list.
    /// </summary>
    internal class ViewFilterItem : INotifyPropertyChanged
    {
        /// <summary>
        /// The single flag this item stands for, fixed at construction; every accessor branches on
        /// it.
        /// </summary>
        private ViewFilterType _type;
        /// <summary>
        /// Back reference through which IsChecked reads and writes the view model's Show2DViews,
        /// Show3DViews or ShowSheets.
        /// </summary>
        private ViewSheetSetViewModel _viewModel;
        
        /// <summary>
        /// Gets the name of the filter.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the type of the view filter.
        /// </summary>
        public ViewFilterType ViewFilterType { get { return _type; } }

        /// <summary>
        /// Gets or sets whether views of the chosen type are shown.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                // Each supported type maps to exactly one view model flag; any other value throws
                // rather than returning a default.
                if(ViewFilterType.Show2DViews == _type)
                {
                    return _viewModel.Show2DViews;
                }
                else if(ViewFilterType.Show3DViews == _type)
                {
                    return _viewModel.Show3DViews;
                }
                else if (ViewFilterType.ShowSheets == _type)
                {
                    return _viewModel.ShowSheets;
                }
                else
                {
                    throw new ArgumentException("Not supported ViewFilterType:" + _type.ToString());
                }

            }
            set
            {
                if (ViewFilterType.Show2DViews == _type)
                {
                    _viewModel.Show2DViews = value;
                }
                else if (ViewFilterType.Show3DViews == _type)
                {
                    _viewModel.Show3DViews = value;
                }
                else if (ViewFilterType.ShowSheets == _type)
                {
                    _viewModel.ShowSheets = value;
                }
                else
                {
                    throw new ArgumentException("Not supported ViewFilterType:" + _type.ToString());
                }
                // After the flag is written, IncludeViewCountInCurrentView is raised on the view
                // model and Filter on this item, so bindings to this item's Filter text re-read
                // the combined summary.
                _viewModel.OnPropertyChanged("IncludeViewCountInCurrentView");
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Filter"));
            }
        }

        /// <summary>
        /// Picks the localized display name for the type; an unsupported type throws, so an item
        /// never exists without a name.
        /// </summary>
        public ViewFilterItem(ViewFilterType type, ViewSheetSetViewModel viewModel)
        {
            _type = type;
            _viewModel = viewModel;
            if (ViewFilterType.Show2DViews == _type)
            {
                Name = Resources.STR_Filter_2DViews;
            }
            else if (ViewFilterType.Show3DViews == _type)
            {
                Name = Resources.STR_Filter_3DViews;
            }
            else if (ViewFilterType.ShowSheets == _type)
            {
                Name = Resources.STR_Filter_Sheets;
            }
            else
            {
                throw new ArgumentException("Not supported ViewFilterType:" + _type.ToString());
            }
        }

        /// <summary>
        /// Gets the filter description of the view model.
        /// </summary>
        public string Filter { get { return _viewModel.Filter; } }
        public event PropertyChangedEventHandler PropertyChanged;
    }

    public class ViewSheetSetViewModel : INotifyPropertyChanged
    {
        private ViewFilterItem[] _viewFilterItems;
        private ViewSheetSetUIData _viewSheetSetUIData;
        /// <summary>
        /// Stays null until SetDefaultViewSheetSet runs in the constructor, and only if
        /// ViewSheetSets is empty; the setter ignores null, so once set it cannot go back to null.
        /// </summary>
        private IViewSheetSetEntity _currentViewSheetSetEntity = null;
        /// <summary>
        /// Mirrored into the static ViewEntity.EnableVisble whenever it changes; starts false.
        /// </summary>
        private bool _hideUnCheckedViews;

        /// <summary>
        /// Picks the starting set in this order. First, the set matching data's default id, if that
        /// set is a ViewSheetSetEntity. Otherwise, when no default id exists, the one in-session
        /// set (Single throws if there are several). Failing both, the first set in name order,
        /// which is null on an empty list. A default id whose set is of another type falls through
        /// to the first set.
        /// </summary>
        private void SetDefaultViewSheetSet(ViewSheetSetUIData data)
        {
            var id = data.GetDefaultViewSheetSetId();

            if (id != ElementId.InvalidElementId)
            {
                var set = ViewSheetSets.SingleOrDefault(vss => vss.Id == id);
                if (set != null && set is ViewSheetSetEntity)
                {
                    CurrentViewSheetSetEntity = set;
                    return;
                }
            }
            else 
            {
                var sessionSets = ViewSheetSets.OfType<InSessionViewSheetSetEntity>();
                if(sessionSets.Any())
                {
                    var currentSet = sessionSets.Single();
                    CurrentViewSheetSetEntity = currentSet;
                    return;
                }
            }

            CurrentViewSheetSetEntity = ViewSheetSets.FirstOrDefault();
        }
        

        /// <summary>
        /// PrintableViews has to be loaded before SetDefaultViewSheetSet, because the
        /// CurrentViewSheetSetEntity setter walks PrintableViews to set each view's Included flag.
        /// </summary>
        internal ViewSheetSetViewModel(Document doc, ViewSheetSetUIData data)
        {
            _viewSheetSetUIData = data;

            // OnPropertyChanged sends nothing while Suspended is true, so no notification fires
            // while the view list is being filled.
            Suspended = true;
            PrintableViews = ViewSheetSetUtility.GetPrintableViews(doc);
            Suspended = false;

            // Sorting by name here means the fallback in SetDefaultViewSheetSet takes the
            // alphabetically first set.
            ViewSheetSets = new ObservableCollection<IViewSheetSetEntity>(
                ViewSheetSetUtility.GetViewSheetSetList(doc, data)
                .OrderBy(view => view.Name)
                );

            //default ViewSheetSet and Current
            
            SetDefaultViewSheetSet(data);

            // These static settings are reset after the default set has been applied, so each new
            // view model starts with all three view kinds shown and no search text; EnableVisble
            // takes the value the set switch just chose.
            ViewEntity.EnableVisble = _hideUnCheckedViews;
            ViewEntity.Show2DViews = true;
            ViewEntity.Show3DViews = true;
            ViewEntity.ShowSheets = true;
            ViewEntity.SearchString = String.Empty;

            // One item per filter flag, in the order 2D, 3D, sheets.
            _viewFilterItems = new ViewFilterItem[3] {
                new ViewFilterItem(ViewFilterType.Show2DViews, this),
                new ViewFilterItem(ViewFilterType.Show3DViews, this),
                new ViewFilterItem(ViewFilterType.ShowSheets, this)
            };

            // Ids of the browser organizations currently in use for sheets and for views.
            this.DefaultSheetSchemaId = BrowserOrganization.GetCurrentBrowserOrganizationForSheets(doc).Id;
            this.DefaultViewSchemaId = BrowserOrganization.GetCurrentBrowserOrganizationForViews(doc).Id;
        }

        public IViewSheetSetEntity CurrentViewSheetSetEntity
        {
            get
            {
                return _currentViewSheetSetEntity;
            }
            set
            {
                // Null and the same instance are ignored, so assigning the current set again
                // neither reverts it nor rebuilds the list.
                if (null != value && _currentViewSheetSetEntity != value)
                {
                    // The outgoing set is reverted before it is replaced; on the first assignment
                    // there is none.
                    _currentViewSheetSetEntity?.Revert();
                    
                    _currentViewSheetSetEntity = value;

                    // Held true while Included is rewritten view by view and cleared once every
                    // view is done.
                    DisablePreviewRefreshing = true;

                    foreach (var pv in PrintableViews)
                    {
                        // clear active to avoid turn off multiple times.
                        pv.Active = false;

                        // Included is just membership of the view's id in the new set's ViewIds.
                        if (_currentViewSheetSetEntity.ViewIds.Contains(pv.Id))
                        {
                            pv.Included = true;
                        }
                        else
                        {
                            pv.Included = false;
                        }
                    }

                    DisablePreviewRefreshing = false;

                    // A set that already holds views starts with unchecked views hidden; an empty
                    // set shows every view.
                    HideUnCheckedViews = CurrentViewSheetSetEntity.ViewIds.Any();

                    // resort views on parameter change.
                    resortViews();

                    OnPropertyChanged("CurrentViewSheetSetEntity");
                    OnPropertyChanged("IncludeViewCountInCurrentView");
                    OnPropertyChanged("NeedSort");
                    OnPropertyChanged("AllVisibleIncluded");
                }
            }
        }

        internal ViewFilterItem[] ViewFilterItems
        {
            get
            {
                return _viewFilterItems;
            }
        }

        public ElementId DefaultSheetSchemaId { get; private set; }

        public ElementId DefaultViewSchemaId { get; private set; }

        internal bool Suspended { get; set; }

        internal bool DisablePreviewRefreshing { get; set; }

        /// <summary>
        /// Tri-state over visible views only. It returns true when all of them are included and
        /// false when none are. It returns null when they are mixed or no view is visible; for
        /// example, three visible views with two included gives null.
        /// </summary>
        public bool? AllVisibleIncluded
        {
            get
            {
                var views = PrintableViews.Where(v => v.Visible);
                if (views.Any())
                {
                    if(views.All(v => v.Included))
                    {
                        return true; 
                    }
                }
                if (views.Any()) {
                    if (!views.Any(v => v.Included))
                    {
                        return false;
                    }
                }
                return null;
            }
            // Edits CurrentViewSheetSetEntity.ViewIds for visible views only, so hidden views keep
            // their membership. True appends the missing ids at the end; false and null both
            // remove the ids of visible views.
            set
            {
                var views = PrintableViews.Where(v => v.Visible);
                var isChanged = false;
                if (value.HasValue && value.Value)
                {
                    foreach (var view in views)
                    {
                        if (!CurrentViewSheetSetEntity.ViewIds.Contains(view.Id))
                        {
                            CurrentViewSheetSetEntity.ViewIds.Add(view.Id);
                            isChanged = true;
                        }
                    }
                }
                else
                {
                    foreach (var view in views)
                    {
                        if (CurrentViewSheetSetEntity.ViewIds.Contains(view.Id))
                        {
                            CurrentViewSheetSetEntity.ViewIds.Remove(view.Id);
                            isChanged = true;
                        }
                    }
                }
                // Included flags are rebuilt only when ViewIds actually changed; the notifications
                // below are raised either way.
                if (isChanged)
                {
                    DisablePreviewRefreshing = true;

                    reloadViews();

                    DisablePreviewRefreshing = false;
                }
                OnPropertyChanged("AllVisibleIncluded");
                OnPropertyChanged("IncludeViewCountInCurrentView");
                OnPropertyChanged("NeedSort");
            }
        }

        /// <summary>
        /// Counts included views across the whole list, whether or not they are visible.
        /// </summary>
        public int IncludeViewCountInCurrentView
        {
            get
            {
                return this.PrintableViews.Count(v => v.Included);
            }
        }

        /// <summary>
        /// True once two or more views are included.
        /// </summary>
        public bool NeedSort
        {
            get
            {
                return this.IncludeViewCountInCurrentView > 1;
            }
        }

        /// <summary>
        /// Counts views that are both Active and Visible.
        /// </summary>
        public int NumberOfActiveViewInCurrentView
        {
            get
            {
                int views = PrintableViews.Count(v => v.Active && v.Visible);
                return views;
            }
        }

        /// <summary>
        /// Writes the shared static flag, refreshes the Filter summary, then has every view raise
        /// Visible so its row re-evaluates.
        /// </summary>
        public bool Show2DViews
        {
            get
            {
                return ViewEntity.Show2DViews;
            }
            set
            {
                ViewEntity.Show2DViews = value;
                OnPropertyChanged("Filter");
                foreach (ViewEntity view in PrintableViews)
                {
                    view.EmitPropertyChanged("Visible");
                }
            }

        }


        /// <summary>
        /// Same pattern as Show2DViews, applied to the 3D flag.
        /// </summary>
        public bool Show3DViews
        {
            get
            {
                return ViewEntity.Show3DViews;
            }
            set
            {
                ViewEntity.Show3DViews = value;
                OnPropertyChanged("Filter");
                
                foreach (ViewEntity view in PrintableViews)
                {
                    view.EmitPropertyChanged("Visible");
                }
            }

        }

        /// <summary>
        /// Same pattern as Show2DViews, applied to the sheet flag.
        /// </summary>
        public bool ShowSheets
        {
            get
            {
                return ViewEntity.ShowSheets;
            }
            set
            {
                ViewEntity.ShowSheets = value;
                OnPropertyChanged("Filter");
                foreach (ViewEntity view in PrintableViews)
                {
                    view.EmitPropertyChanged("Visible");
                }
            }

        }

        /// <summary>
        /// No flags gives STR_None and exactly one gives that kind's name. Two or three give
        /// STR_Multiselect; for example, 2D plus sheets yields STR_Multiselect.
        /// </summary>
        public string Filter
        {
            get
            {
                if (!Show2DViews && !Show3DViews && !ShowSheets)
                {
                    return Resources.STR_None;
                }
                if (Show2DViews && !Show3DViews && !ShowSheets)
                {
                    return Resources.STR_Filter_2DViews;
                }
                if (Show3DViews && !Show2DViews && !ShowSheets)
                {
                    return Resources.STR_Filter_3DViews;
                }
                if (ShowSheets && !Show2DViews && !Show3DViews)
                {
                    return Resources.STR_Filter_Sheets;
                }
                return Resources.STR_Multiselect;
            }
        }

        /// <summary>
        /// Does nothing when the text is unchanged. Otherwise it stores the text in shared state,
        /// refreshes every view's Visible, then raises the dependent totals.
        /// </summary>
        public string SearchString
        {
            get
            {
                return ViewEntity.SearchString;
            }
            set
            {
                if (ViewEntity.SearchString != value)
                {
                    ViewEntity.SearchString = value;
                    foreach (ViewEntity view in PrintableViews)
                    {
                        view.EmitPropertyChanged("Visible");
                    }
                    OnPropertyChanged("AllVisibleIncluded");
                    OnPropertyChanged("IncludeViewCountInCurrentView");
                    OnPropertyChanged("NeedSort");
                }
            }
        }

        public ObservableCollection<IViewSheetSetEntity> ViewSheetSets { get; set; }
        
        public ObservableCollection<ViewEntity> PrintableViews { get; private set; }

        /// <summary>
        /// On a real change it updates EnableVisble and raises Visible only on views that are not
        /// included. It then touches the included views and tells ShowColumnHandler listeners the
        /// inverse value.
        /// </summary>
        public bool HideUnCheckedViews
        {
            get
            {
                return _hideUnCheckedViews;
            }
            set
            {
                if (this._hideUnCheckedViews != value)
                {
                    this._hideUnCheckedViews = value;
                    ViewEntity.EnableVisble = _hideUnCheckedViews;
                    foreach (var view in PrintableViews.Where(v => !v.Included))
                    {
                        view.EmitPropertyChanged("Visible");
                    }
                    this.ReIndexIncludedViews();
                    OnPropertyChanged("HideUnCheckedViews");
                    OnPropertyChanged("AllVisibleIncluded");
                    OnShowColumn(new ShowUnselectedListItemEventArgs(!value));
                }
            }
        }


        /// <summary>
        /// Internal so ViewFilterItem can raise view model properties; nothing is sent while
        /// Suspended is true or when there are no subscribers.
        /// </summary>
        internal void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                if(!Suspended)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<ShowUnselectedListItemEventArgs> ShowColumnHandler;
        /// <summary>
        /// Raises ShowColumnHandler with the given arguments when it has subscribers.
        /// </summary>
        protected virtual void OnShowColumn(ShowUnselectedListItemEventArgs e)
        {
            ShowColumnHandler?.Invoke(this, e);
        }

        /// <summary>
        /// Recomputes Included from the current set's ViewIds for every view without changing their
        /// order, then touches the included ones.
        /// </summary>
        internal void reloadViews()
        {
            foreach (var view in PrintableViews)
            {
                view.Included = CurrentViewSheetSetEntity.ViewIds.Contains(view.Id);
            }

            // re-index all views.
            this.ReIndexIncludedViews();
        }

        /// <summary>
        /// Needs a non-null CurrentViewSheetSetEntity. Auto-sort sets are ordered by their schemas;
        /// other sets put the selected views first in ViewIds order.
        /// </summary>
        internal void resortViews()
        {
            if (CurrentViewSheetSetEntity.IsAutoSort)
            {
                this.UpdatePrintableViewsAutoSort(CurrentViewSheetSetEntity.ViewIds.ToHashSet());
            }
            else
            {
                UpdatePrintableViewsWithSelectedOnTop(CurrentViewSheetSetEntity.ViewIds);
            }

            this.ReIndexIncludedViews();
        }

        /// <summary>
        /// Calls Touch on each included view and leaves the other views alone.
        /// </summary>
        private void ReIndexIncludedViews()
        {
            foreach (var pv in this.PrintableViews.Where(v => v.Included))
            {
                pv.Touch();
            }
        }

        /// <summary>
        /// Gets a schema-based order for all printable view ids. If it matches the current order,
        /// Included is updated in place. Otherwise the collection is rebuilt, and only views whose
        /// ids come back in the sorted list are re-added.
        /// </summary>
        private void UpdatePrintableViewsAutoSort(ISet<ElementId> selectedViewIds)
        {

            var sortedViews = this.SortViewIdsBySchemas(PrintableViews.Select(pv => pv.View.Id).ToList(), CurrentViewSheetSetEntity.SheetSchemaId, CurrentViewSheetSetEntity.ViewSchemaId);
            var oldViews = PrintableViews.Select(pv => pv.Id);

            // SequenceEqual compares position by position, so the same ids in a new order still
            // count as a change.
            if (sortedViews.SequenceEqual(oldViews))
            {
                foreach (var v in PrintableViews)
                {
                    v.Included = selectedViewIds.Contains(v.Id);
                }
                
                return;
            }


            // prepare list before clear collection.
            var newCollection = new List<ViewEntity>();
            foreach (var vid in sortedViews)
            {
                var pv = PrintableViews.FirstOrDefault(p => p.Id == vid);
                if (null != pv)
                {
                    // Included is set while the view's own Suspended flag is on, then cleared
                    // before the view is queued.
                    pv.Suspended = true;
                    pv.Included = selectedViewIds.Contains(vid);
                    pv.Suspended = false;

                    newCollection.Add(pv);
                }
            }
            // The new order is built before Clear, because the lookups above read from
            // PrintableViews.
            PrintableViews.Clear();
            newCollection.ForEach(ve => PrintableViews.Add(ve));

            OnPropertyChanged(nameof(PrintableViews));

            return;
        }

        /// <summary>
        /// Borrows the in-session state of _viewSheetSetUIData to compute an order. It backs up the
        /// in-session ids, the auto-sort flag and both schema ids. It then writes the given ids and
        /// schemas, turns auto-sort on and reads the ids back. Null or empty input returns an empty
        /// list without touching session state.
        /// </summary>
        public IList<ElementId> SortViewIdsBySchemas(IList<ElementId> viewIdsToOrder, ElementId sortBySheetSchemaId, ElementId sortByViewSchemaId)
        {
            if (null == viewIdsToOrder || 0 == viewIdsToOrder.Count)
            {
                return Enumerable.Empty<ElementId>().ToList();
            }

            // backup current in session data.
            IList<ElementId> insessionBackupViewIds = _viewSheetSetUIData.GetInSessionViewIds();
            bool insessionBackupIsAutoSort = _viewSheetSetUIData.GetInSessionIsAutoSortMode();
            ElementId insessionBackupSchemaSheetId = _viewSheetSetUIData.GetInSessionSheetSchemaId();
            ElementId insessionBackupSchemaViewId = _viewSheetSetUIData.GetInSessionViewSchemaId();

            try
            {
                _viewSheetSetUIData.SetInSessionViewIds(viewIdsToOrder);
                _viewSheetSetUIData.SetInSessionAutoSortSchemas(sortBySheetSchemaId, sortByViewSchemaId);
                _viewSheetSetUIData.SetInSessionIsAutoSortMode(true);
                // The sorted ids are read before the finally block restores the backed-up session
                // values, so the caller gets the sorted list and the session keeps its prior
                // state.
                return _viewSheetSetUIData.GetInSessionViewIds();
            }
            finally
            {
                _viewSheetSetUIData.SetInSessionViewIds(insessionBackupViewIds);
                _viewSheetSetUIData.SetInSessionAutoSortSchemas(insessionBackupSchemaSheetId, insessionBackupSchemaViewId);
                _viewSheetSetUIData.SetInSessionIsAutoSortMode(insessionBackupIsAutoSort);
            }

        }

        /// <summary>
        /// Included views follow their position in selectedViewIds, and any id missing from it gets
        /// IndexOf -1, which sorts it first. For example, ids [C, A] with A and C included give C
        /// then A. The other views follow in ViewEntitySequenceComparer order.
        /// </summary>
        private void UpdatePrintableViewsWithSelectedOnTop(IList<ElementId> selectedViewIds)
        {
            // sort included and excluded lists separately to boost performance on large lists
            var includedViews = PrintableViews.Where(v => v.Included).OrderBy(v => selectedViewIds.IndexOf(v.Id)).ToList();
            var notIncludedViews = PrintableViews.Where(v => !v.Included).OrderBy(v => v, new ViewEntitySequenceComparer()).ToList();
            var newPrintableViews = includedViews.Concat(notIncludedViews);
            // The collection is cleared and refilled rather than replaced, so PrintableViews keeps
            // the same instance.
            PrintableViews.Clear();
            foreach (ViewEntity view in newPrintableViews)
            {
                PrintableViews.Add(view);
            }
            OnPropertyChanged(nameof(PrintableViews));
        }
    }
}
