/*
 * Lets the user choose how a view/sheet set is ordered: by hand with drag and drop, by browser
 * organization schemas, or by sheet number. The constructor derives the starting mode from the
 * entity, fills the sheet and view schema combo boxes, and builds SortedViews from the entity's
 * stored ids before any event handler is attached, so setting up the controls triggers no re-sort.
 * After that, radio button and combo box changes re-run the injected sorter delegate and recompute
 * IsModified against the entity. OnOK writes the mode, schema ids and final order back to the
 * entity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Autodesk.Revit.Addin.ViewSheetSetUI.Controller;
using Autodesk.Revit.Addin.ViewSheetSetUI.Model;
using Autodesk.Revit.Addin.ViewSheetSetUI.Properties;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.UI.Windows;

namespace Autodesk.Revit.Addin.ViewSheetSetUI.Dialog
{
	// Token: 0x0200001B RID: 27
	public partial class SortViewSheetSetDlg : ChildWindow
	{
		// Token: 0x0600013B RID: 315 RVA: 0x0000D1E0 File Offset: 0x0000B3E0
		public SortViewSheetSetDlg(IViewSheetSetEntity viewSheetSetEntity, BrowserOrganization defaultSheetSchema, BrowserOrganization defaultViewSchema, IEnumerable<BrowserOrganization> schemas, SortViewSheetSetDlg.ViewIdsSortBySchemasSorter sorter, Document document)
		{
			// The entity must be set before anything reads InitialOrderByMode, which happens two
			// lines below.
			_viewSheetSetEntity = viewSheetSetEntity;
			_sorter = sorter;
			InitializeComponent();
			_dragDropManager = new ListBoxDragDropManager(listView);
			_dragDropManager.PostDrop += OnDropped;
			// Dragging is allowed only in manual mode; OnOrderByModeChanged switches this again on
			// every mode change.
			_dragDropManager.Enabled = (InitialOrderByMode == OrderByMode.Manual);
			Title = string.Format(Properties.Resources.STR_SortVSSDlg_Title_Template, _viewSheetSetEntity.Name);
			// In schema mode the entity's stored schemas are preselected; otherwise the defaults
			// are, so the combo boxes already hold a sensible choice if the user switches to
			// schema mode.
			ElementId sheetSchemaId = (InitialOrderByMode == OrderByMode.Schema) ? _viewSheetSetEntity.SheetSchemaId : defaultSheetSchema.Id;
			ElementId viewSchemaId = (InitialOrderByMode == OrderByMode.Schema) ? _viewSheetSetEntity.ViewSchemaId : defaultViewSchema.Id;
			// Sorting by name gives alphabetical combo box items; schemas whose type is neither
			// Views nor Sheets are skipped.
			foreach (BrowserOrganization schema in schemas.OrderBy((BrowserOrganization s) => s.Name))
			{
				BrowserOrganizationType type = schema.Type;
				if (type != BrowserOrganizationType.Views)
				{
					if (type == BrowserOrganizationType.Sheets)
					{
						// Tag keeps the schema so SelectedSheetSchema can recover it; if no id
						// matches, nothing is selected and that property returns null.
						cmbSheetSortBy.Items.Add(new System.Windows.Controls.ComboBoxItem
						{
							Content = schema.Name,
							Tag = schema,
							IsSelected = (schema.Id == sheetSchemaId)
						});
					}
				}
				else
				{
					cmbViewSortBy.Items.Add(new System.Windows.Controls.ComboBoxItem
					{
						Content = schema.Name,
						Tag = schema,
						IsSelected = (schema.Id == viewSchemaId)
					});
				}
			}
			// Starting equal to InitialOrderByMode means the mode part of UpdateModified compares
			// equal until the user picks another mode.
			SelectedOrderByMode = InitialOrderByMode;
			// OnOrderByModeChanged reads the mode back from these tags, so each radio button needs
			// one.
			rdoBrowserOrganization.Tag = OrderByMode.Schema;
			rdoSheetNumber.Tag = OrderByMode.SheetNumber;
			rdoManual.Tag = OrderByMode.Manual;
			// Setting IsChecked here does not reach OnOrderByModeChanged, because the Checked
			// handlers are attached only at the end.
			UpdateOrderBySelection();
			UpdateSchemaComboBoxesVisibility();
			OrderByModeInstructionText = SortViewSheetSetDlg.OrderByModeInstructionTextMap[SelectedOrderByMode];
			listView.Cursor = ((SelectedOrderByMode != OrderByMode.Manual) ? System.Windows.Input.Cursors.Arrow : System.Windows.Input.Cursors.Hand);
			// Ids that resolve to null or to an element that is not a View are dropped, and null
			// ViewIds gives an empty list. The stored order is kept as is; no sort runs at
			// startup.
			IEnumerable<ElementId> viewIds = _viewSheetSetEntity.ViewIds;
			SortedViews = new ObservableCollection<ViewEntity>((from View view in ((viewIds != null) ? from id in viewIds
			select document.GetElement(id) as View : Enumerable.Empty<View>()).Where(delegate(View view)
			{
				return view != null;
			})
			select new ViewEntity(view)));
			// If an id was dropped above, the next UpdateModified finds the sequences differ and
			// reports a change.
			IsModified = false;
			cmbSheetSortBy.SelectionChanged += OnAutoSortSchemaChanged;
			cmbViewSortBy.SelectionChanged += OnAutoSortSchemaChanged;
			rdoBrowserOrganization.Checked += OnOrderByModeChanged;
			rdoSheetNumber.Checked += OnOrderByModeChanged;
			rdoManual.Checked += OnOrderByModeChanged;
		}

		/// <summary>
		/// Update the radio buttons to reflect the current selected order by mode.
		/// </summary>
		// Token: 0x0600013C RID: 316 RVA: 0x0000D594 File Offset: 0x0000B794
		private void UpdateOrderBySelection()
		{
			rdoBrowserOrganization.IsChecked = SelectedOrderByMode == OrderByMode.Schema;
			rdoSheetNumber.IsChecked = OrderByMode.SheetNumber == SelectedOrderByMode;
			rdoManual.IsChecked = OrderByMode.Manual == SelectedOrderByMode;
		}

		/// <summary>
		/// Update the sorted view list for the specified order by mode.
		/// </summary>
		// Token: 0x0600013D RID: 317 RVA: 0x0000D5F8 File Offset: 0x0000B7F8
		private void OnOrderByModeChanged(object sender, RoutedEventArgs e)
		{
			// Checked fires for the radio button that became checked; the guard ignores a click on
			// the mode already in effect.
			if (SelectedOrderByMode != (OrderByMode)((System.Windows.Controls.RadioButton)e.Source).Tag)
			{
				SelectedOrderByMode = (OrderByMode)((System.Windows.Controls.RadioButton)e.Source).Tag;
				UpdateSchemaComboBoxesVisibility();
				OrderByModeInstructionText = SortViewSheetSetDlg.OrderByModeInstructionTextMap[SelectedOrderByMode];
				listView.Cursor = ((SelectedOrderByMode != OrderByMode.Manual) ? System.Windows.Input.Cursors.Arrow : System.Windows.Input.Cursors.Hand);
				// Re-sort first, because UpdateModified compares the new order with the stored
				// one.
				UpdateSortedViews();
				UpdateModified();
				_dragDropManager.Enabled = (SelectedOrderByMode == OrderByMode.Manual);
			}
		}

		/// <summary>
		/// Update the sorted view list for the specified order by mode.
		/// </summary>
		// Token: 0x0600013E RID: 318 RVA: 0x0000D6C0 File Offset: 0x0000B8C0
		private void UpdateSortedViews()
		{
			// Without a sorter the current order simply stays.
			if (_sorter == null)
			{
				return;
			}
			ElementId sheetSchemaId = ElementId.InvalidElementId;
			ElementId viewSchemaId = ElementId.InvalidElementId;
			OrderByMode selectedOrderByMode = SelectedOrderByMode;
			// Manual mode keeps whatever order is shown, so switching to Manual keeps the last
			// automatic order as the starting point for dragging.
			if (selectedOrderByMode == OrderByMode.Manual)
			{
				return;
			}
			// For SheetNumber both ids stay InvalidElementId, and the sorter receives them that
			// way; a schema combo with no selection also becomes InvalidElementId.
			if (selectedOrderByMode == OrderByMode.Schema)
			{
				sheetSchemaId = ((SelectedSheetSchema != null) ? SelectedSheetSchema.Id : ElementId.InvalidElementId);
				viewSchemaId = ((SelectedViewSchema != null) ? SelectedViewSchema.Id : ElementId.InvalidElementId);
			}
			// Keyed by view id so entities can be rebuilt from the sorter's id list; duplicate
			// view ids would make ToDictionary throw.
			Dictionary<ElementId, ViewEntity> entityMap = SortedViews.ToDictionary((ViewEntity entity) => entity.View.Id, (ViewEntity entity) => entity);
			List<ElementId> ids = entityMap.Keys.ToList<ElementId>();
			// Each returned id must be a key of entityMap, or the lookup below throws; ids the
			// sorter leaves out disappear from SortedViews.
			IList<ElementId> collection = _sorter(ids, sheetSchemaId, viewSchemaId);
			// The same collection is cleared and refilled rather than replaced, so anything bound
			// to SortedViews keeps observing it.
			SortedViews.Clear();
			foreach (ElementId key in collection)
			{
				SortedViews.Add(entityMap[key]);
			}
		}

		// Token: 0x0600013F RID: 319 RVA: 0x0000D7A4 File Offset: 0x0000B9A4
		private void OnDropped(object sender, System.Windows.DragEventArgs e)
		{
			foreach (ViewEntity viewEntity in SortedViews)
			{
				viewEntity.Touch();
			}
			// In manual mode a drop is the change that does not go through the mode or schema
			// handlers, so the modified state is refreshed here.
			UpdateModified();
		}

		// Token: 0x06000140 RID: 320 RVA: 0x0000D7FC File Offset: 0x0000B9FC
		private void UpdateModified()
		{
			// True when the mode, either schema id or the order of view ids differs from the
			// entity. A null selection counts as InvalidElementId and null ViewIds as an empty
			// sequence. Example: stored SheetNumber (both ids invalid), user picks Schema with a
			// sheet schema selected, so its id differs and the result is true.
			IsModified = (SelectedOrderByMode != InitialOrderByMode || ((SelectedSheetSchema != null) ? SelectedSheetSchema.Id : ElementId.InvalidElementId) != _viewSheetSetEntity.SheetSchemaId || ((SelectedViewSchema != null) ? SelectedViewSchema.Id : ElementId.InvalidElementId) != _viewSheetSetEntity.ViewSchemaId || !SortedViews.Select((ViewEntity entity) => entity.Id).SequenceEqual(_viewSheetSetEntity.ViewIds ?? Enumerable.Empty<ElementId>()));
		}

		// Token: 0x06000141 RID: 321 RVA: 0x0000D894 File Offset: 0x0000BA94
		private void UpdateSchemaComboBoxesVisibility()
		{
			// Hidden rather than Collapsed keeps the combo boxes' layout space, so the dialog does
			// not shift when the mode changes.
			SchemaComboBoxesVisibility = ((SelectedOrderByMode == OrderByMode.Schema) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden);
		}

		// Help link: the dialog's contextual help, as F1 gives it.
		private void OnHelpClick(object sender, RoutedEventArgs e)
		{
			OnContextHelp();
		}

		// Token: 0x06000142 RID: 322 RVA: 0x0000D8BC File Offset: 0x0000BABC
		protected override bool OnContextHelp()
		{
			// The topic id is the same as HelpContextId.
			new ContextualHelp(ContextualHelpType.ChmFile, "HID_EDIT_PRINT_ORDER").Launch();
			return true;
		}

		// Token: 0x06000143 RID: 323 RVA: 0x0000D8E8 File Offset: 0x0000BAE8
		private void OnAutoSortSchemaChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			// This runs in every mode, but UpdateSortedViews ignores the combo boxes outside
			// schema mode and returns early in manual mode.
			UpdateSortedViews();
			UpdateModified();
		}

		// Token: 0x06000144 RID: 324 RVA: 0x0000D8F8 File Offset: 0x0000BAF8
		private void OnOK(object sender, RoutedEventArgs e)
		{
			// InitialOrderByMode reverses this encoding: IsAutoSort false means Manual, true with
			// both ids invalid means SheetNumber, anything else means Schema. A schema mode saved
			// with both combo boxes empty therefore reopens as SheetNumber.
			switch (SelectedOrderByMode)
			{
			case OrderByMode.Manual:
				_viewSheetSetEntity.IsAutoSort = false;
				_viewSheetSetEntity.SheetSchemaId = ElementId.InvalidElementId;
				_viewSheetSetEntity.ViewSchemaId = ElementId.InvalidElementId;
				break;
			case OrderByMode.Schema:
				_viewSheetSetEntity.IsAutoSort = true;
				_viewSheetSetEntity.SheetSchemaId = ((SelectedSheetSchema != null) ? SelectedSheetSchema.Id : ElementId.InvalidElementId);
				_viewSheetSetEntity.ViewSchemaId = ((SelectedViewSchema != null) ? SelectedViewSchema.Id : ElementId.InvalidElementId);
				break;
			case OrderByMode.SheetNumber:
				_viewSheetSetEntity.IsAutoSort = true;
				_viewSheetSetEntity.SheetSchemaId = ElementId.InvalidElementId;
				_viewSheetSetEntity.ViewSchemaId = ElementId.InvalidElementId;
				break;
			}
			// The shown order is saved in every mode, not just Manual.
			_viewSheetSetEntity.ViewIds = SortedViews.Select((ViewEntity entity) => entity.Id).ToList<ElementId>();
			DialogResult = true;
		}

		/// <summary>
		/// Dependency property wrappers let the XAML bind to these values and be notified of
		/// changes.
		/// </summary>
		public System.Windows.Visibility SchemaComboBoxesVisibility
		{
			get
			{
				return (System.Windows.Visibility)GetValue(SchemaComboBoxesVisibilityProperty);
			}
			set
			{
				SetValue(SchemaComboBoxesVisibilityProperty, value);
			}
		}

		public string OrderByModeInstructionText
		{
			get
			{
				return (string)GetValue(OrderByModeInstructionTextProperty);
			}
			set
			{
				SetValue(OrderByModeInstructionTextProperty, value);
			}
		}

		public bool IsModified
		{
			get
			{
				return (bool)GetValue(IsModifiedProperty);
			}
			set
			{
				SetValue(IsModifiedProperty, value);
			}
		}

		/// <summary>
		/// Read from the entity each time; it changes only once OnOK has written to the entity.
		/// </summary>
		public OrderByMode InitialOrderByMode
		{
			get
			{
				if (!_viewSheetSetEntity.IsAutoSort)
				{
					return OrderByMode.Manual;
				}
				if (_viewSheetSetEntity.SheetSchemaId == ElementId.InvalidElementId && _viewSheetSetEntity.ViewSchemaId == ElementId.InvalidElementId)
				{
					return OrderByMode.SheetNumber;
				}
				return OrderByMode.Schema;
			}
		}

		public BrowserOrganization SelectedSheetSchema
		{
			get
			{
				// The cast holds because the constructor adds only ComboBoxItem instances.
				System.Windows.Controls.ComboBoxItem comboBoxItem = (System.Windows.Controls.ComboBoxItem)cmbSheetSortBy.SelectedItem;
				if (comboBoxItem == null)
				{
					return null;
				}
				return (BrowserOrganization)comboBoxItem.Tag;
			}
		}

		public BrowserOrganization SelectedViewSchema
		{
			get
			{
				System.Windows.Controls.ComboBoxItem comboBoxItem = (System.Windows.Controls.ComboBoxItem)cmbViewSortBy.SelectedItem;
				if (comboBoxItem == null)
				{
					return null;
				}
				return (BrowserOrganization)comboBoxItem.Tag;
			}
		}

		/// <summary>
		/// Changed only by OnOrderByModeChanged after the constructor sets it.
		/// </summary>
		public OrderByMode SelectedOrderByMode { get; private set; }

		/// <summary>
		/// The working order shown in the list; OnOK copies its ids to the entity.
		/// </summary>
		public ObservableCollection<ViewEntity> SortedViews { get; private set; }

		// Token: 0x04000074 RID: 116
		private readonly IViewSheetSetEntity _viewSheetSetEntity;
		// Token: 0x04000078 RID: 120
		private readonly ListBoxDragDropManager _dragDropManager;
		// Token: 0x04000081 RID: 129
		private readonly SortViewSheetSetDlg.ViewIdsSortBySchemasSorter _sorter;
		// Token: 0x04000079 RID: 121
		public const string HelpContextId = "HID_EDIT_PRINT_ORDER";
		// Token: 0x04000080 RID: 128
		public static readonly DependencyProperty SchemaComboBoxesVisibilityProperty = DependencyProperty.Register("SchemaComboBoxesVisibility", typeof(System.Windows.Visibility), typeof(SortViewSheetSetDlg));
		// Token: 0x04000083 RID: 131
		public static readonly DependencyProperty OrderByModeInstructionTextProperty = DependencyProperty.Register("OrderByModeInstructionText", typeof(string), typeof(SortViewSheetSetDlg));
		// Token: 0x04000084 RID: 132
		public static readonly DependencyProperty IsModifiedProperty = DependencyProperty.Register("IsModified", typeof(bool), typeof(SortViewSheetSetDlg));
		// Token: 0x04000085 RID: 133
		public static Dictionary<OrderByMode, string> OrderByModeInstructionTextMap = new Dictionary<OrderByMode, string>
		{
			{
				OrderByMode.Manual,
				Properties.Resources.STR_SortVSSDlg_Instruction_Manual
			},
			{
				OrderByMode.Schema,
				Properties.Resources.STR_SortVSSDlg_Instruction_Schema
			},
			{
				OrderByMode.SheetNumber,
				Properties.Resources.STR_SortVSSDlg_Instruction_SheetNumber
			}
		};

		// Token: 0x0200001D RID: 29
		public delegate IList<ElementId> ViewIdsSortBySchemasSorter(IList<ElementId> viewIdsToSort, ElementId sortBySheetSchemaId, ElementId sortByViewSchemaId);

	}
}
