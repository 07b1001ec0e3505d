/*
 * Shows the views and sheets of a Revit document in a list and lets the user choose which of them
 * belong to a named set, manage those sets (create, copy, rename, delete), sort them and preview
 * one view. The constructor makes the view model the DataContext, and the handlers then edit it.
 * Check box handlers change CurrentViewSheetSetEntity.ViewIds, selection and focus handlers toggle
 * each row's Active flag and drive the preview, and set buttons change ViewSheetSets and re-sort
 * it by name. Deleted stored sets wait in _pendingForDel until SaveViewSheetSets hands them to
 * ViewSheetSetUtility, and most handlers end by recomputing IsModified.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.UI.Windows;
using Autodesk.Revit.Addin.ViewSheetSetUI.Controller;
using Autodesk.Revit.Addin.ViewSheetSetUI.Dialog;
using Autodesk.Revit.Addin.ViewSheetSetUI.Extensions;
using Autodesk.Revit.Addin.ViewSheetSetUI.Model;
using Autodesk.Revit.Addin.ViewSheetSetUI.ViewModel;
using Autodesk.Revit.Addin.ViewSheetSetUI.Properties;

namespace Autodesk.Revit.Addin.ViewSheetSetUI
{
	public partial class SelectViewsSheetsDlg : ChildWindow
	{
		/// <summary>
		/// Source of the views, sets, filter items and counts that the XAML binds to; created once
		/// in the constructor.
		/// </summary>
		private ViewSheetSetViewModel _viewSheetSetViewModel;

		/// <summary>
		/// Stored sets the user deleted; each is added at most once and the list goes to
		/// ViewSheetSetUtility.SaveViewSheetSets when saving.
		/// </summary>
		private List<ViewSheetSetEntity> _pendingForDel;

		private Document _doc;

		private ViewSheetSetUIData _data;

		/// <summary>
		/// Position of the print-order column as laid out in XAML, so the column goes back to the
		/// same place after ShowColumnPrintOrder removes it.
		/// </summary>
		private int _printOrderColumnIndex;

		/// <summary>
		/// Same text as the context id that OnContextHelp passes literally.
		/// </summary>
		public const string HelpContextId = "HID_CREATE_SHEET_SET";

		/// <summary>
		/// Backed by IsModifiedProperty so the XAML can bind to it; NotifyModifiedChanged either
		/// recomputes it or forces it.
		/// </summary>
		public bool IsModified
		{
            get
            {
				return (bool)base.GetValue(SelectViewsSheetsDlg.IsModifiedProperty);
            }
            set
            {
				base.SetValue(SelectViewsSheetsDlg.IsModifiedProperty, value);
            }
		}

		public ViewSheetSetViewModel ViewModel
		{
			get
			{
				return this._viewSheetSetViewModel;
			}
		}

		public IViewSheetSetEntity CurrentViewSheetSetEntity
		{
			get
			{
				return this._viewSheetSetViewModel.CurrentViewSheetSetEntity;
			}
			set
			{
				this._viewSheetSetViewModel.CurrentViewSheetSetEntity = value;
			}
		}

		/// <summary>
		/// Every BrowserOrganization element in the document, collected once in the constructor and
		/// passed to the print-order dialog.
		/// </summary>
		public IEnumerable<BrowserOrganization> AvailableSchemas { get; }

		public BrowserOrganization ActiveSheetSchema { get; }

		public BrowserOrganization ActiveViewSchema { get; }

		/// <summary>
		/// InitializeComponent must run first because the later steps use named controls. Setting
		/// the owner handle ties the dialog to the parent window given by data. The filter combo
		/// gets its items before its index is set, so index 1 refers to an existing item.
		/// </summary>
		internal SelectViewsSheetsDlg(Document doc, ViewSheetSetUIData data)
		{
			this.InitializeComponent();
			this._doc = doc;
			this._data = data;
			WindowInteropHelper windowInteropHelper = new WindowInteropHelper(this);
			windowInteropHelper.Owner = data.GetParentHwnd();
			this._viewSheetSetViewModel = new ViewSheetSetViewModel(doc, data);
			this._pendingForDel = new List<ViewSheetSetEntity>();
			base.DataContext = this._viewSheetSetViewModel;
			this.ComboBoxFilter.ItemsSource = this._viewSheetSetViewModel.ViewFilterItems;
			this.ComboBoxFilter.SelectedIndex = 1;
			this.AvailableSchemas = (from bo in new FilteredElementCollector(doc).OfClass(typeof(BrowserOrganization)).OfType<BrowserOrganization>()
				select bo).ToList<BrowserOrganization>();
			this.ActiveSheetSchema = BrowserOrganization.GetCurrentBrowserOrganizationForSheets(doc);
			this.ActiveViewSchema = BrowserOrganization.GetCurrentBrowserOrganizationForViews(doc);
			// Read before the first ShowColumnPrintOrder call, which may remove the column; after
			// that, IndexOf would return -1.
			this._printOrderColumnIndex = this.GridViewInsideListViewOption.Columns.IndexOf(this.ListViewOptionColumnViewIndex);
			// Subscribing and then calling once makes the initial column state match
			// HideUnCheckedViews, and later changes arrive through the event.
			this.ViewModel.ShowColumnHandler += this.ShowColumnPrintOrder;
			this.ShowColumnPrintOrder(this, new ShowUnselectedListItemEventArgs(!this.ViewModel.HideUnCheckedViews));
		}

		/// <summary>
		/// When unchecked items are shown (Visible true), the print-order column is removed; when
		/// they are hidden, it is put back at the saved index. The Contains checks make repeated
		/// calls with the same value harmless.
		/// </summary>
		private void ShowColumnPrintOrder(object sender, ShowUnselectedListItemEventArgs arg)
		{
			if (arg == null)
			{
				return;
			}
			else
			{
				if (arg.Visible)
				{
					if (this.GridViewInsideListViewOption.Columns.Contains(this.ListViewOptionColumnViewIndex))
					{
						this.GridViewInsideListViewOption.Columns.Remove(this.ListViewOptionColumnViewIndex);
					}
				}
				else
				{
					if (!this.GridViewInsideListViewOption.Columns.Contains(this.ListViewOptionColumnViewIndex))
					{
						this.GridViewInsideListViewOption.Columns.Insert(this._printOrderColumnIndex, this.ListViewOptionColumnViewIndex);
					}
				}
			}
		}

		/// <summary>
		/// Only ViewEntity items are judged, and those not Visible are filtered out; for other item
		/// types Accepted is left as the caller set it.
		/// </summary>
		private void PrintableViews_Filter(object sender, FilterEventArgs e)
		{
			ViewEntity viewEntity = e.Item as ViewEntity;
			if (viewEntity != null)
			{
				if (viewEntity.Visible)
				{
					e.Accepted = true;
				}
				else
				{
					e.Accepted = false;
				}
			}
		}

		/// <summary>
		/// The selection is updated before ViewIds is changed, so a click on an unselected row acts
		/// on that row and not on a stale selection. CheckBoxInListView_HandleBoxChecked tells
		/// Checked from Unchecked by the routed event name.
		/// </summary>
		private void CheckBoxInListView_Checked(object sender, RoutedEventArgs e)
		{
			CheckBox checkBox = sender as CheckBox;
			bool flag = false;
			if (checkBox != null)
			{
				ViewEntity viewEntity = checkBox.Tag as ViewEntity;
				if (viewEntity != null)
				{
					this.CheckBoxInListView_HandleListViewSelection(viewEntity);
					flag = this.CheckBoxInListView_HandleBoxChecked(viewEntity, checkBox, e);
				}
			}
			this._viewSheetSetViewModel.OnPropertyChanged("IncludeViewCountInCurrentView");
			this._viewSheetSetViewModel.OnPropertyChanged("NeedSort");
			this._viewSheetSetViewModel.OnPropertyChanged("AllVisibleIncluded");
			// The view list is reloaded only when ViewIds was changed.
			if (flag)
			{
				this._viewSheetSetViewModel.reloadViews();
			}
			this.NotifyModifiedChanged();
		}
		/// <summary>
		/// Only a click on a row that is not yet selected changes the selection. With no Ctrl or
		/// Shift, the selection becomes just that row. With Shift, every row between the lowest and
		/// highest index of the current selection plus that row is added. With Ctrl alone, the row
		/// is added. Example: rows 2 and 5 selected, Shift-click on row 8 selects rows 2 through 8.
		/// </summary>
		private void CheckBoxInListView_HandleListViewSelection(ViewEntity viewEntity)
		{
			if (!this.ListViewOption.SelectedItems.Contains(viewEntity))
			{
				if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) == ModifierKeys.None)
				{
					this.ListViewOption.SelectedItems.Clear();
					this.ListViewOption.SelectedItems.Add(viewEntity);
				}
				else
				{
					if ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
					{
						// Indexes come from the default collection view, so the Shift range
						// follows the displayed sort and filter order rather than the model order.
						List<ViewEntity> collectionView = (from v in CollectionViewSource.GetDefaultView(this.ListViewOption.ItemsSource).Cast<ViewEntity>()
							select v).ToList<ViewEntity>();
						HashSet<ViewEntity> hashSet = this.ListViewOption.SelectedItems.Cast<ViewEntity>().ToHashSet<ViewEntity>();
						hashSet.Add(viewEntity);
						IEnumerable<int> source = from v in hashSet
							select collectionView.IndexOf(v);
						int firstIndex = source.Min<int>();
						int lastIndex = source.Max<int>();
						for (int i = firstIndex; i <= lastIndex; i++)
						{
							if (!this.ListViewOption.SelectedItems.Contains(collectionView[i]))
							{
								this.ListViewOption.SelectedItems.Add(collectionView[i]);
							}
						}
					}
					else
					{
						if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && !this.ListViewOption.SelectedItems.Contains(viewEntity))
						{
							this.ListViewOption.SelectedItems.Add(viewEntity);
						}
					}
				}
			}
		}
		/// <summary>
		/// Unchecking a view that is in the set removes every selected view from ViewIds. Checking
		/// a view that is not in the set inserts each selected, not-yet-included view at its
		/// position among the included-or-selected views in PrintableViews order, so ViewIds keeps
		/// that order. Example: PrintableViews A,B,C with ViewIds [A,C]; checking B builds A,B,C
		/// and inserts B at index 1, giving [A,B,C]. Returns true when either branch ran.
		/// </summary>
		private bool CheckBoxInListView_HandleBoxChecked(ViewEntity viewEntity, CheckBox tb, RoutedEventArgs e)
		{
			bool result = false;
			List<ViewEntity> selectedViews = (from ViewEntity v in this.ListViewOption.SelectedItems
				select v).ToList<ViewEntity>();
			if (string.Equals(e.RoutedEvent.Name, "Unchecked", StringComparison.Ordinal) && this.CurrentViewSheetSetEntity.ViewIds.Contains(viewEntity.Id))
			{
				foreach (ViewEntity selectedView in selectedViews)
				{
					if (this.CurrentViewSheetSetEntity.ViewIds.Contains(selectedView.Id))
					{
						this.CurrentViewSheetSetEntity.ViewIds.Remove(selectedView.Id);
					}
				}
				result = true;
			}
			if (string.Equals(e.RoutedEvent.Name, "Checked", StringComparison.Ordinal) && !this.CurrentViewSheetSetEntity.ViewIds.Contains(viewEntity.Id))
			{
				List<ViewEntity> list = (from v in this._viewSheetSetViewModel.PrintableViews
					where v.Included || selectedViews.Contains(v)
					select v).ToList<ViewEntity>();
				foreach (ViewEntity item in list)
				{
					if (selectedViews.Contains(item) && !this.CurrentViewSheetSetEntity.ViewIds.Contains(item.Id))
					{
						int index = list.IndexOf(item);
						this.CurrentViewSheetSetEntity.ViewIds.Insert(index, item.Id);
					}
				}
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Clearing the selection raises SelectionChanged, which deactivates the rows and resets
		/// the preview.
		/// </summary>
		private void HideCheckBox_UserClick(object sender, RoutedEventArgs e)
		{
			ListView listView = this.ListViewOption;
			if (listView == null)
			{
				return;
			}
			listView.UnselectAll();
		}

		/// <summary>
		/// Mirrors the list selection into the Active flags. The preview follows the single active
		/// row unless the view model disables refreshing, and it is reset when no row is active;
		/// with two or more active rows it is left unchanged.
		/// </summary>
		private void ListViewOption_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			foreach (ViewEntity viewEntity in e.AddedItems.OfType<ViewEntity>())
			{
				viewEntity.Active = true;
			}
			foreach (ViewEntity removedView in e.RemovedItems.OfType<ViewEntity>())
			{
				removedView.Active = false;
			}
			this._viewSheetSetViewModel.OnPropertyChanged("NumberOfActiveViewInCurrentView");
			if (this._viewSheetSetViewModel.NumberOfActiveViewInCurrentView == 1 && !this._viewSheetSetViewModel.DisablePreviewRefreshing)
			{
				this.UpdatePreview(this._viewSheetSetViewModel.PrintableViews.Single((ViewEntity v) => v.Active && v.Visible));
			}
			else if (this._viewSheetSetViewModel.NumberOfActiveViewInCurrentView == 0)
			{
				this.ResetPreview();
			}
			this.NotifyModifiedChanged();
		}

		/// <summary>
		/// Tries the default name followed by 1, 2, 3, … and returns the first one no set
		/// (in-session or not) already uses. Example: with "&lt;default&gt; 1" and "&lt;default&gt;
		/// 2" taken, it returns "&lt;default&gt; 3". The loop ends because the set list is finite.
		/// </summary>
		private string GetUniqueNewSetName()
		{
			IEnumerable<string> source = from vss in this._viewSheetSetViewModel.ViewSheetSets
				select vss.Name;
			int num = 1;
			string text = "";
			for (;;)
			{
				text = Properties.Resources.STR_DefaultSetName + " " + num.ToString(CultureInfo.InvariantCulture);
				if (!source.Contains(text))
				{
					break;
				}
				num++;
			}
			return text;
		}

		/// <summary>
		/// The proposed name and the names of sets that are not in session go to NewNameDlg. The
		/// new set takes the view model's default schema ids, and its third argument, which Copy
		/// fills from IsAutoSort, is true. Re-sorting replaces ViewSheetSets with a new
		/// name-ordered collection, so the new set is selected afterwards and the change is raised
		/// by name. IsModified is recomputed even when the dialog is cancelled.
		/// </summary>
		private void ButtonCreate_Click(object sender, RoutedEventArgs e)
		{
			string text = this.GetUniqueNewSetName();
			NewNameDlg newNameDlg = new NewNameDlg(text, (from vs in this._viewSheetSetViewModel.ViewSheetSets
				where !vs.InSession
				select vs.Name).ToList<string>(), false, null);
			if (newNameDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				NewlyCreatedViewSheetSetEntity newlyCreatedViewSheetSetEntity = new NewlyCreatedViewSheetSetEntity(newNameDlg.NewName, newNameDlg.ViewIds, true, this._viewSheetSetViewModel.DefaultSheetSchemaId, this._viewSheetSetViewModel.DefaultViewSchemaId);
				this._viewSheetSetViewModel.ViewSheetSets.Add(newlyCreatedViewSheetSetEntity);
				this._viewSheetSetViewModel.ViewSheetSets = new ObservableCollection<IViewSheetSetEntity>(from view in this._viewSheetSetViewModel.ViewSheetSets
					orderby view.Name
					select view);
				this.CurrentViewSheetSetEntity = newlyCreatedViewSheetSetEntity;
				this._viewSheetSetViewModel.OnPropertyChanged("ViewSheetSets");
			}
			this.NotifyModifiedChanged();
		}

		private void ButtonDel_Click(object sender, RoutedEventArgs e)
		{
			// In-session sets cannot be deleted.
			if (this.CurrentViewSheetSetEntity is InSessionViewSheetSetEntity)
			{
				return;
			}
			else
			{
				TaskDialog taskDialog = new TaskDialog(Properties.Resources.STR_Deleting_Title);
				taskDialog.MainInstruction = Properties.Resources.STR_Deleting;
				taskDialog.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.Cancel;
				taskDialog.TitleAutoPrefix = false;
				if(taskDialog.Show() != TaskDialogResult.Yes)
				{
					return;
				}
				// Only stored sets are queued for deletion; a newly created set is simply dropped
				// from the collection.
				ViewSheetSetEntity viewSheetSetEntity = this.CurrentViewSheetSetEntity as ViewSheetSetEntity;
				if (viewSheetSetEntity != null && !this._pendingForDel.Contains(viewSheetSetEntity))
				{
					this._pendingForDel.Add(viewSheetSetEntity);
				}
				// The next set is chosen from the index before removal: the following set if one
				// exists, otherwise the previous one. Example: in [A,B,C], deleting C (index 2)
				// finds no index 3, so B becomes current.
				IViewSheetSetEntity nextCurrentEntity = null;
				if (this._viewSheetSetViewModel.ViewSheetSets.Contains(this.CurrentViewSheetSetEntity))
				{
					int num = this._viewSheetSetViewModel.ViewSheetSets.IndexOf(this.CurrentViewSheetSetEntity);
					if (num + 1 < this._viewSheetSetViewModel.ViewSheetSets.Count)
					{
						nextCurrentEntity = this._viewSheetSetViewModel.ViewSheetSets[num + 1];
					}
					else
					{
						if (num > 0)
						{
							nextCurrentEntity = this._viewSheetSetViewModel.ViewSheetSets[num - 1];
						}
					}
					this._viewSheetSetViewModel.ViewSheetSets.Remove(this.CurrentViewSheetSetEntity);
					this._viewSheetSetViewModel.ViewSheetSets = new ObservableCollection<IViewSheetSetEntity>(from view in this._viewSheetSetViewModel.ViewSheetSets
						orderby view.Name
						select view);
				}
				// Falls back to the first remaining set when there is no neighbour or the current
				// set was not in the list.
				this.CurrentViewSheetSetEntity = (nextCurrentEntity ?? this._viewSheetSetViewModel.ViewSheetSets.First<IViewSheetSetEntity>());
				this._viewSheetSetViewModel.OnPropertyChanged("ViewSheetSets");
				this.NotifyModifiedChanged();
			}
		}

		/// <summary>
		/// Works like Create, but NewNameDlg also receives the current set, and the copy inherits
		/// its auto-sort flag and both schema ids.
		/// </summary>
		private void ButtonCopy_Click(object sender, RoutedEventArgs e)
		{
			string text = this.GetUniqueNewSetName();
			NewNameDlg newNameDlg = new NewNameDlg(text, (from vs in this._viewSheetSetViewModel.ViewSheetSets
				where !vs.InSession
				select vs.Name).ToList<string>(), false, this.CurrentViewSheetSetEntity);
			if (newNameDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				NewlyCreatedViewSheetSetEntity newlyCreatedViewSheetSetEntity = new NewlyCreatedViewSheetSetEntity(newNameDlg.NewName, newNameDlg.ViewIds, this.CurrentViewSheetSetEntity.IsAutoSort, this.CurrentViewSheetSetEntity.SheetSchemaId, this.CurrentViewSheetSetEntity.ViewSchemaId);
				this._viewSheetSetViewModel.ViewSheetSets.Add(newlyCreatedViewSheetSetEntity);
				this._viewSheetSetViewModel.ViewSheetSets = new ObservableCollection<IViewSheetSetEntity>(from view in this._viewSheetSetViewModel.ViewSheetSets
					orderby view.Name
					select view);
				this.CurrentViewSheetSetEntity = newlyCreatedViewSheetSetEntity;
				this._viewSheetSetViewModel.OnPropertyChanged("ViewSheetSets");
			}
			this.NotifyModifiedChanged();
		}
		/// <summary>
		/// The current name is the starting text, and true is passed where Create and Copy pass
		/// false. The name is set in place and the list re-sorted; CurrentViewSheetSetEntity is
		/// raised too so bindings to the current set show the new name.
		/// </summary>
		private void ButtonRename_Click(object sender, RoutedEventArgs e)
		{
			NewNameDlg newNameDlg = new NewNameDlg(this.CurrentViewSheetSetEntity.Name, (from vs in this._viewSheetSetViewModel.ViewSheetSets
				where !vs.InSession
				select vs.Name).ToList<string>(), true, null);
			if (newNameDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.CurrentViewSheetSetEntity.Name = newNameDlg.NewName;
				this._viewSheetSetViewModel.ViewSheetSets = new ObservableCollection<IViewSheetSetEntity>(from view in this._viewSheetSetViewModel.ViewSheetSets
					orderby view.Name
					select view);
				this._viewSheetSetViewModel.OnPropertyChanged("ViewSheetSets");
				this._viewSheetSetViewModel.OnPropertyChanged("CurrentViewSheetSetEntity");
			}
			this.NotifyModifiedChanged();
		}

		/// <summary>
		/// Toggles the preview panel. When opening, the single active row is previewed, or the
		/// panel opens empty when zero or several rows are active.
		/// </summary>
		private void ButtonPreview_Click(object sender, RoutedEventArgs e)
		{
			if (this.PreviewPanel.Visibility == Visibility.Visible)
			{
				this.TurnOffPreview();
				this.ButtonPreview.Content = Properties.Resources.STR_PreviewOff;
				return;
			}
			if (this._viewSheetSetViewModel.PrintableViews.Count((ViewEntity v) => v.Active) == 1)
			{
				this.TurnOnPreview(this._viewSheetSetViewModel.PrintableViews.Single((ViewEntity v) => v.Active));
			}
			else
			{
				this.TurnOnPreview(null);
			}
			this.ButtonPreview.Content = Properties.Resources.STR_PreviewOn;
		}

		/// <summary>
		/// The width is read before collapsing because ActualWidth is no longer the panel's width
		/// once it is collapsed. Moving Left right by that width keeps the right edge in place.
		/// MinWidth is lowered before Width so the smaller Width is not held back by the old
		/// minimum.
		/// </summary>
		private void TurnOffPreview()
		{
			this.SetPreviewHintText(Properties.Resources.STR_Label_NoPreview);
			this.mLabelNoPreviewHint.Visibility = Visibility.Visible;
			this.mImageNoPreview.Visibility = Visibility.Visible;
			this.mRectangleNoPreview.Visibility = Visibility.Visible;
			double actualWidth = this.PreviewPanel.ActualWidth;
			this.PreviewPanel.Visibility = Visibility.Collapsed;
			this.Window.Left += actualWidth;
			this.Window.MinWidth -= actualWidth;
			this.Window.Width -= actualWidth;
		}

		private void SetPreviewHintText(string previewHint)
		{
			this.mLabelPreviewHint.Text = previewHint;
			TextBlock toolTip = new TextBlock();
			toolTip.Text = previewHint;
			toolTip.TextWrapping = TextWrapping.Wrap;
			this.mLabelPreviewHint.ToolTip = toolTip;
		}

		/// <summary>
		/// UpdateLayout measures the panel so ActualWidth is valid before the window grows leftward
		/// by that amount. Width grows before MinWidth so the minimum never exceeds the current
		/// width. Building the preview is deferred to ApplicationIdle so it runs after the layout
		/// change has been processed.
		/// </summary>
		private void TurnOnPreview(ViewEntity viewEntity)
		{
			if (this.PreviewPanel.Visibility != Visibility.Visible)
			{
				this.PreviewPanel.Visibility = Visibility.Visible;
				this.PreviewPanel.UpdateLayout();
				this.Window.Left -= this.PreviewPanel.ActualWidth;
				this.Window.Width += this.PreviewPanel.ActualWidth;
				this.Window.MinWidth += this.PreviewPanel.ActualWidth;
			}
			if (viewEntity != null)
			{
				this.mLabelNoPreviewHint.Visibility = Visibility.Hidden;
				this.mImageNoPreview.Visibility = Visibility.Hidden;
				this.mRectangleNoPreview.Visibility = Visibility.Hidden;
				this.SetPreviewHintText(string.Format(Properties.Resources.STR_Label_PreviewTemplate, viewEntity.ViewTitle));
				base.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(delegate()
				{
					this.UpdatePreviewContent(viewEntity.View.Id);
				}), Array.Empty<object>());
			}
		}

		/// <summary>
		/// Does nothing while the panel is hidden or no view is given; otherwise it swaps the
		/// placeholder for the view's title and defers the preview build like TurnOnPreview.
		/// </summary>
		private void UpdatePreview(ViewEntity viewEntity)
		{
			if (this.PreviewPanel.Visibility == Visibility.Visible && viewEntity != null)
			{
				this.mLabelNoPreviewHint.Visibility = Visibility.Hidden;
				this.mImageNoPreview.Visibility = Visibility.Hidden;
				this.mRectangleNoPreview.Visibility = Visibility.Hidden;
				this.SetPreviewHintText(string.Format(Properties.Resources.STR_Label_PreviewTemplate, viewEntity.ViewTitle));
				base.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(delegate()
				{
					this.UpdatePreviewContent(viewEntity.View.Id);
				}), Array.Empty<object>());
			}
		}

		/// <summary>
		/// The previous control is disposed before a new one is created. If construction throws,
		/// the error is swallowed and the host is still shown, now without a preview child.
		/// </summary>
		private void UpdatePreviewContent(ElementId viewId)
		{
			this.DisposePreviewControl();
			try
			{
				PreviewControl child = new PreviewControl(this._doc, viewId);
				this.mPreviewContent.Child = child;
				this.mPreviewContent.Visible = true;
			}
			catch (Exception)
			{
			}
			this.mWindowsFormsHost.Visibility = Visibility.Visible;
		}

		/// <summary>
		/// Hides the host and the control before disposing it, and always clears Child, even when
		/// Child is not a PreviewControl.
		/// </summary>
		private void DisposePreviewControl()
		{
			PreviewControl previewControl = this.mPreviewContent.Child as PreviewControl;
			if (previewControl != null)
			{
				this.mPreviewContent.Visible = false;
				previewControl.Visibility = Visibility.Hidden;
				previewControl.Dispose();
			}
			this.mPreviewContent.Child = null;
		}

		/// <summary>
		/// Returns the panel to its empty state (placeholder image, rectangle and no-preview text)
		/// and disposes any live preview.
		/// </summary>
		private void ResetPreview()
		{
			this.DisposePreviewControl();
			this.SetPreviewHintText(Properties.Resources.STR_Label_NoPreview);
			this.mWindowsFormsHost.Visibility = Visibility.Hidden;
			this.mLabelNoPreviewHint.Visibility = Visibility.Visible;
			this.mImageNoPreview.Visibility = Visibility.Visible;
			this.mRectangleNoPreview.Visibility = Visibility.Visible;
			this.PreviewPanel.UpdateLayout();
		}

		/// <summary>
		/// The flag is passed straight to ViewSheetSetUtility together with the pending deletions.
		/// Only on commit are bindings refreshed and IsModified forced to false rather than
		/// recomputed by HasModified.
		/// </summary>
		private TransactionStatus SaveViewSheetSets(bool isSavingToSettings)
		{
			TransactionStatus transactionStatus = ViewSheetSetUtility.SaveViewSheetSets(this._doc, this._data, this._viewSheetSetViewModel, this._pendingForDel, isSavingToSettings);
			if (transactionStatus == TransactionStatus.Committed)
			{
				this._viewSheetSetViewModel.OnPropertyChanged("HideUnCheckedViews");
				this._viewSheetSetViewModel.OnPropertyChanged("CurrentViewSheetSetEntity");
				this.NotifyModifiedChanged(false);
			}
			return transactionStatus;
		}

		/// <summary>
		/// An in-session or unmodified set is saved with true without asking. Otherwise Yes saves
		/// with true, No saves with false, and any other answer, such as Cancel or closing the
		/// prompt, returns and keeps the dialog open. In both saving cases the dialog then closes
		/// with a true result.
		/// </summary>
		private void ButtonSelect_Click(object sender, RoutedEventArgs e)
		{
			bool flag;
			if (this.CurrentViewSheetSetEntity.InSession || !this.IsModified)
			{
				flag = true;
			}
			else
			{
				TaskDialog taskDialog = new TaskDialog(Properties.Resources.STR_Saving_Dialog_Title)
				{
					MainInstruction = Properties.Resources.STR_Saving_Dialog_Instruction,
					CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No | TaskDialogCommonButtons.Cancel,
					AllowCancellation = true,
					DefaultButton = TaskDialogResult.Yes
				};
				TaskDialogResult taskDialogResult = taskDialog.Show();
				if (taskDialogResult != TaskDialogResult.Yes && taskDialogResult != TaskDialogResult.No)
				{
					return;
				}
				flag = (taskDialogResult == TaskDialogResult.Yes);
			}
			this.SaveViewSheetSets(flag);
			base.DialogResult = true;
		}

		private void ButtonCancel_Click(object sender, RoutedEventArgs e)
		{
			base.DialogResult = false;
		}

		private void ButtonSearchClear_Click(object sender, RoutedEventArgs e)
		{
			this.ResetSearch();
		}

		/// <summary>
		/// Setting Text to empty raises TextChanged, which calls this again; the second pass sets
		/// equal values and so stops there.
		/// </summary>
		private void ResetSearch()
		{
			this.TextBoxSearchBox.Text = string.Empty;
			this.ButtonSearchClear.Visibility = Visibility.Hidden;
			this.ButtonSearchIcon.Visibility = Visibility.Visible;
			this._viewSheetSetViewModel.SearchString = string.Empty;
		}

		/// <summary>
		/// Acts only when keyboard focus moves from one view row to another, for example with the
		/// arrow keys. It flips the newly focused row's Active flag and refreshes the preview when
		/// exactly one row is active.
		/// </summary>
		private void ListViewOption_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			ListViewItem listViewItem = e.OldFocus as ListViewItem;
			if(listViewItem == null)
			{
				return;
			}
			else
			{
				if (listViewItem.Content is ViewEntity)
				{
					ListViewItem newFocusItem = e.NewFocus as ListViewItem;
					if (newFocusItem == null)
					{
						return;
					}
					else
					{
						if (newFocusItem.Content is ViewEntity)
						{
							ViewEntity viewEntity = newFocusItem.Content as ViewEntity;
							viewEntity.Active = !viewEntity.Active;
							this._viewSheetSetViewModel.OnPropertyChanged("NumberOfActiveViewInCurrentView");
							if (this._viewSheetSetViewModel.NumberOfActiveViewInCurrentView == 1)
							{
								this.UpdatePreview(this._viewSheetSetViewModel.PrintableViews.Single((ViewEntity v) => v.Active && v.Visible));
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Hidden rows are collected first and removed afterwards, because removing items from
		/// SelectedItems while enumerating it would change the collection during enumeration.
		/// </summary>
		private void ListViewOption_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			List<ViewEntity> list = new List<ViewEntity>();
			foreach (ViewEntity item in this.ListViewOption.SelectedItems)
			{
				if (!item.Visible)
				{
					list.Add(item);
				}
			}
			foreach (ViewEntity hiddenItem in list)
			{
				this.ListViewOption.SelectedItems.Remove(hiddenItem);
			}
		}

		/// <summary>
		/// Whitespace-only text counts as empty; other text is trimmed before it becomes the view
		/// model's search string.
		/// </summary>
		private void TextBoxSearchBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			if (string.IsNullOrWhiteSpace(this.TextBoxSearchBox.Text))
			{
				this.ResetSearch();
			}
			else
			{
				this.ButtonSearchClear.Visibility = Visibility.Visible;
				this.ButtonSearchIcon.Visibility = Visibility.Hidden;
				this._viewSheetSetViewModel.SearchString = this.TextBoxSearchBox.Text.Trim();
			}
		}

		/// <summary>
		/// The check box's ViewFilterType value is used directly as the combo index, so the enum
		/// order must match the order of ViewFilterItems.
		/// </summary>
		private void CheckBoxInFilterCombo_Checked(object sender, RoutedEventArgs e)
		{
			CheckBox checkBox = sender as CheckBox;
			if (checkBox != null && checkBox.Tag is ViewFilterType)
			{
				ViewFilterType viewFilterType = (ViewFilterType)checkBox.Tag;
				int num = (int)viewFilterType;
				if (this.ComboBoxFilter.SelectedIndex != num)
				{
					this.ComboBoxFilter.SelectedIndex = num;
				}
				this._viewSheetSetViewModel.OnPropertyChanged("AllVisibleIncluded");
			}
		}

		/// <summary>
		/// Releases the preview control when the window closes.
		/// </summary>
		private void OnClosed(object sender, EventArgs e)
		{
			this.DisposePreviewControl();
		}

		/// <summary>
		/// True if any deletion is pending, any newly created set exists, or the current set
		/// reports itself modified; other existing sets' flags are not consulted.
		/// </summary>
		private bool HasModified()
		{
			ObservableCollection<IViewSheetSetEntity> viewSheetSets = this._viewSheetSetViewModel.ViewSheetSets;
			return this._pendingForDel.Any<ViewSheetSetEntity>() || viewSheetSets.OfType<NewlyCreatedViewSheetSetEntity>().Any<NewlyCreatedViewSheetSetEntity>() || this.CurrentViewSheetSetEntity.IsModified;
		}

		/// <summary>
		/// Sets the flag as given, bypassing HasModified; SaveViewSheetSets uses it to clear the
		/// flag after a commit.
		/// </summary>
		private void NotifyModifiedChanged(bool force)
		{
			this.IsModified = force;
		}

		private void NotifyModifiedChanged()
		{
			this.IsModified = this.HasModified();
		}

		/// <summary>
		/// Saves to settings regardless of IsModified, then switches to hiding unchecked views.
		/// </summary>
		private void ButtonSave_Click(object sender, RoutedEventArgs e)
		{
			this.SaveViewSheetSets(true);
			this.ViewModel.HideUnCheckedViews = true;
		}

		/// <summary>
		/// The sort dialog gets the current set, the active and available browser organizations,
		/// and the view model's SortViewIdsBySchemas as its sorter. On OK, any column-header sort
		/// is cleared so that the order from resortViews shows. The set is marked modified unless
		/// it is in session.
		/// </summary>
		private void ButtonEditPrintOrder_Click(object sender, RoutedEventArgs e)
		{
			SortViewSheetSetDlg sortViewSheetSetDlg = new SortViewSheetSetDlg(this.CurrentViewSheetSetEntity, this.ActiveSheetSchema, this.ActiveViewSchema, this.AvailableSchemas, new SortViewSheetSetDlg.ViewIdsSortBySchemasSorter(this._viewSheetSetViewModel.SortViewIdsBySchemas), this._doc);
			sortViewSheetSetDlg.Owner = this;
			if (sortViewSheetSetDlg.ShowDialog().GetValueOrDefault())
			{
				ListCollectionView listCollectionView = CollectionViewSource.GetDefaultView(this.ListViewOption.ItemsSource) as ListCollectionView;
				listCollectionView.SortDescriptions.Clear();
				listCollectionView.CustomSort = null;
				this._viewSheetSetViewModel.resortViews();
				this.IsModified = !this.CurrentViewSheetSetEntity.InSession;
				this._viewSheetSetViewModel.HideUnCheckedViews = true;
			}
		}

		// Help link: the dialog's contextual help, as F1 gives it.
		private void OnHelpClick(object sender, RoutedEventArgs e)
		{
			OnContextHelp();
		}

		/// <summary>
		/// Launches help with the same id as HelpContextId and returns true.
		/// </summary>
		protected override bool OnContextHelp()
		{
			ContextualHelp contextualHelp = new ContextualHelp(ContextualHelpType.ContextId, "HID_CREATE_SHEET_SET");
			contextualHelp.Launch();
			return true;
		}

		private void ButtonCheckAll_Click(object sender, RoutedEventArgs e)
		{
			this._viewSheetSetViewModel.AllVisibleIncluded = true;
		}

		private void ButtonCheckNone_Click(object sender, RoutedEventArgs e)
		{
			this._viewSheetSetViewModel.AllVisibleIncluded = false;
		}

		/// <summary>
		/// Switching sets changes which set's IsModified HasModified reads, so the flag is
		/// recomputed.
		/// </summary>
		private void ViewSheetSetList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			this.NotifyModifiedChanged();
		}

		/// <summary>
		/// Only Normal-role headers sort, so padding and floating headers are ignored. The column's
		/// SortBy names one property, or several joined by '+', e.g. "A+B" sorts by A then by B,
		/// all in one direction. An empty SortBy sorts by position in PrintableViews, descending
		/// when the stored direction is Descending. The stored direction is then flipped, so the
		/// next click reverses the order.
		/// </summary>
		private void ListViewOption_ColumnHeaderClicked(object sender, RoutedEventArgs e)
		{
			ListView listView = sender as ListView;
			GridViewColumnHeader gridViewColumnHeader = e.OriginalSource as GridViewColumnHeader;
			if (listView != null && gridViewColumnHeader != null && gridViewColumnHeader.Column != null && gridViewColumnHeader.Role == GridViewColumnHeaderRole.Normal)
			{
				ListCollectionView listCollectionView = CollectionViewSource.GetDefaultView(listView.ItemsSource) as ListCollectionView;
				listCollectionView.SortDescriptions.Clear();
				listCollectionView.CustomSort = null;
				GridViewColumn column = gridViewColumnHeader.Column;
				string sortBy = ListViewColumn.GetSortBy(column);
				ListSortDirection sortByOrder = ListViewColumn.GetSortByOrder(column);
				if (!string.IsNullOrEmpty(sortBy))
				{
					if (!sortBy.Contains('+'))
					{
						listCollectionView.SortDescriptions.Add(new SortDescription(sortBy, sortByOrder));
					}
					else
					{
						foreach (string propertyName in sortBy.Split(new char[]
						{
							'+'
						}))
						{
							listCollectionView.SortDescriptions.Add(new SortDescription(propertyName, sortByOrder));
						}
					}
				}
				else
				{
					IndexOfComparer customSort = new IndexOfComparer(this.ViewModel.PrintableViews, sortByOrder > ListSortDirection.Ascending);
					listCollectionView.CustomSort = customSort;
				}
				listCollectionView.Refresh();
				ListSortDirection nextSortByOrder;
				if (sortByOrder != ListSortDirection.Ascending)
				{
					nextSortByOrder = ListSortDirection.Ascending;
				}
				else
				{
					nextSortByOrder = ListSortDirection.Descending;
				}
				ListViewColumn.SetSortByOrder(column, nextSortByOrder);
			}
		}

		/// <summary>
		/// Registered without metadata, so the flag starts as false.
		/// </summary>
		public static readonly DependencyProperty IsModifiedProperty = DependencyProperty.Register("IsModified", typeof(bool), typeof(SelectViewsSheetsDlg));
	}
}
