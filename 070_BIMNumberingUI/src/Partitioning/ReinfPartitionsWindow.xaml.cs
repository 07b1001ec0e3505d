using System;
using System.Collections.Generic;
using System.Windows;
using Autodesk.UI.Windows;
using Autodesk.UI.Windows.Settings;
using System.Windows.Controls;
using System.Windows.Media;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Configuration;
using Autodesk.Revit.UI;

namespace BIM.Numbering.UI.Partitioning
{
	/// <summary>
	/// Interaction logic for ReinfPartitionsWindow.xaml
	/// </summary>
	public partial class ReinfPartitionsWindow : ChildWindow
	{
		private string m_contextualHelpId;

		#region constructor
		public ReinfPartitionsWindow(IReinfPartitionsViewModel viewModel, string contextualHelpId)
		{
			m_contextualHelpId = contextualHelpId;
			DataContext = viewModel;
			// Set before InitializeComponent so the grid formats its numbers with the stored digit
			// count when it is first built.
			NumberPaddingConverter.MinimumNumberOfDigits = viewModel.NewMinimumNumberOfDigits;
			InitializeComponent();
		}
		#endregion // constructor

		/// <summary>
		/// Returning true marks the help request as handled.
		/// </summary>
		protected override bool OnContextHelp()
		{
			// Did not get caught by the Context Help handler. Make the call in here...
			ContextualHelp contextualHelp = new ContextualHelp(ContextualHelpType.ContextId, m_contextualHelpId);
			contextualHelp.Launch();
			return true;
		}

		/// <summary>
		/// Help link: the dialog's contextual help, as F1 gives it.
		/// </summary>
		private void OnHelpClick(object sender, RoutedEventArgs e)
		{
			OnContextHelp();
		}

		protected override WindowSettings InitializeWindowSettings()
		{
			return new ReinfPartitionsWindowInfo(this);
		}

		/// <summary>
		/// Walks the visual tree depth first and stops at the first control with a validation
		/// error, showing its message and focusing it so the user can correct the value before
		/// anything is saved.
		/// </summary>
		private static bool ValidateControls(DependencyObject obj)
		{
			if(Validation.GetHasError(obj))
			{
				ReadOnlyObservableCollection<ValidationError> errors = Validation.GetErrors(obj);
				if(errors.Count > 0)
				{
					ValidationError error = Validation.GetErrors(obj)[0];
					if(error.ErrorContent != null)
					{
						ErrorMessageBox.Show(error.ErrorContent.ToString());
					}
				}

				if(obj is Control)
				{
					((Control)obj).Focus();
				}
				return false;
			}

			for(int index = 0; index != VisualTreeHelper.GetChildrenCount(obj); ++index)
			{
				DependencyObject dependencyObject = VisualTreeHelper.GetChild(obj, index);
				if(!ValidateControls(dependencyObject))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Identifies the RebarStartWidth dependency property.
		/// </summary>
		public static readonly DependencyProperty RebarStartWidthProperty =
			DependencyProperty.Register("RebarStartWidth", typeof(GridLength), typeof(ReinfPartitionsWindow));

		/// <summary>
		/// Gets or sets the 'Start' column's width (in the Rebar Range Group) of the page.
		/// </summary>
		public GridLength RebarStartWidth
		{
			get { return (GridLength)GetValue(RebarStartWidthProperty); }
			set { SetValue(RebarStartWidthProperty, value); }
		}

		/// <summary>
		/// Identifies the RebarRangeWidth dependency property.
		/// </summary>
		public static readonly DependencyProperty RebarRangeWidthProperty =
			DependencyProperty.Register("RebarRangeWidth", typeof(GridLength), typeof(ReinfPartitionsWindow));

		/// <summary>
		/// Gets or sets the 'Range' column's width (in the Rebar Range Group) of the window.
		/// </summary>
		public GridLength RebarRangeWidth
		{
			get { return (GridLength)GetValue(RebarRangeWidthProperty); }
			set { SetValue(RebarRangeWidthProperty, value); }
		}

		/// <summary>
		/// Identifies the FabricStartWidth dependency property.
		/// </summary>
		public static readonly DependencyProperty FabricStartWidthProperty =
			DependencyProperty.Register("FabricStartWidth", typeof(GridLength), typeof(ReinfPartitionsWindow));

		/// <summary>
		/// Gets or sets the 'Start' column's width (in the Fabric Range Group) of the page.
		/// </summary>
		public GridLength FabricStartWidth
		{
			get { return (GridLength)GetValue(FabricStartWidthProperty); }
			set { SetValue(FabricStartWidthProperty, value); }
		}

		/// <summary>
		/// Identifies the FabricRangeWidth dependency property.
		/// </summary>
		public static readonly DependencyProperty FabricRangeWidthProperty =
			DependencyProperty.Register("FabricRangeWidth", typeof(GridLength), typeof(ReinfPartitionsWindow));

		/// <summary>
		/// Gets or sets the 'Range' column's width (in the Fabric Range Group) of the window.
		/// </summary>
		public GridLength FabricRangeWidth
		{
			get { return (GridLength)GetValue(FabricRangeWidthProperty); }
			set { SetValue(FabricRangeWidthProperty, value); }
		}

		/// <summary>
		/// Identifies the CouplerStartWidth dependency property.
		/// </summary>
		public static readonly DependencyProperty CouplerStartWidthProperty =
			DependencyProperty.Register("CouplerStartWidth", typeof(GridLength), typeof(ReinfPartitionsWindow));

		/// <summary>
		/// Gets or sets the 'Start' column's width (in the Coupler Range Group) of the window.
		/// </summary>
		public GridLength CouplerStartWidth
		{
			get { return (GridLength)GetValue(CouplerStartWidthProperty); }
			set { SetValue(CouplerStartWidthProperty, value); }
		}

		/// <summary>
		/// Identifies the CouplerRangeWidth dependency property.
		/// </summary>
		public static readonly DependencyProperty CouplerRangeWidthProperty =
			DependencyProperty.Register("CouplerRangeWidth", typeof(GridLength), typeof(ReinfPartitionsWindow));

		/// <summary>
		/// Gets or sets the 'Range' column's width (in the Coupler Range Group) of the window.
		/// </summary>
		public GridLength CouplerRangeWidth
		{
			get { return (GridLength)GetValue(CouplerRangeWidthProperty); }
			set { SetValue(CouplerRangeWidthProperty, value); }
		}

		private IReinfPartitionsViewModel ViewModel
		{
			get { return (IReinfPartitionsViewModel)DataContext; }
		}

		private void OnTextBoxGotKeyboardFocus(object sender, RoutedEventArgs e)
		{
			TextBox textBox = sender as TextBox;
			if(textBox != null)
			{
				textBox.SelectAll();
			}
		}

		/// <summary>
		/// If saving throws, the dialog stays open. A save the user cancels or that fails to commit
		/// also keeps the dialog open, so the edits are not lost.
		/// </summary>
		private void OnOKClick(object sender, RoutedEventArgs e)
		{
			if(ValidateControls(this))
			{
				try
				{
					if(!ViewModel.Save())
					{
						return;
					}
				}
				catch(Exception)
				{
					ErrorMessageBox.Show(Properties.Resources.String_ErrorApplyingChanges);
					return;
				}

				DialogResult = true;
				Close();
			}
		}

		private void OnApplyClick(object sender, RoutedEventArgs e)
		{
			if(ValidateControls(this))
			{
				bool isSaved = false;
				try
				{
					isSaved = ViewModel.Save();
				}
				catch(Exception)
				{
					ErrorMessageBox.Show(Properties.Resources.String_ErrorApplyingChanges);
					return;
				}

				if(isSaved)
				{
					// After a successful Apply the padding converter is updated and the data is
					// reloaded from the document, so the dialog shows the saved state and becomes
					// clean again.
					NumberPaddingConverter.MinimumNumberOfDigits = ViewModel.NewMinimumNumberOfDigits;
					ViewModel.Load();
				}
			}
		}

		private void OnCancelClick(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}
	}

	/// <summary>
	/// Stores user selections from the dialog.
	/// </summary>
	public class ReinfPartitionsWindowInfo : WindowSettings
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="window">Reference to the owner window.</param>
		public ReinfPartitionsWindowInfo(ReinfPartitionsWindow window)
			: base(window)
		{
		}

		/// <summary>
		/// A placeholder of DataGridColumns widths for all columns in the datagrid.
		/// This placeholder is used to save settings only and will not change the grid.
		/// </summary>
		[UserScopedSetting]
		[SettingsSerializeAs(SettingsSerializeAs.String)]
		[DefaultSettingValue("")]
		public DataGridLengthList GridColumnWidths
		{
			get { return (DataGridLengthList)this["GridColumnWidths"]; }
			set { this["GridColumnWidths"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValueAttribute("60*")]
		public System.Windows.GridLength RebarStartNumberColumnWidth
		{
			get { return (System.Windows.GridLength)this["RebarStartNumberColumnWidth"]; }
			set { this["RebarStartNumberColumnWidth"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValueAttribute("40*")]
		public System.Windows.GridLength RebarRangeColumnWidth
		{
			get { return (System.Windows.GridLength)this["RebarRangeColumnWidth"]; }
			set { this["RebarRangeColumnWidth"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValueAttribute("60*")]
		public System.Windows.GridLength FabricStartNumberColumnWidth
		{
			get { return (System.Windows.GridLength)this["FabricStartNumberColumnWidth"]; }
			set { this["FabricStartNumberColumnWidth"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValueAttribute("40*")]
		public System.Windows.GridLength FabricRangeColumnWidth
		{
			get { return (System.Windows.GridLength)this["FabricRangeColumnWidth"]; }
			set { this["FabricRangeColumnWidth"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValueAttribute("60*")]
		public System.Windows.GridLength CouplerStartNumberColumnWidth
		{
			get { return (System.Windows.GridLength)this["CouplerStartNumberColumnWidth"]; }
			set { this["CouplerStartNumberColumnWidth"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValueAttribute("40*")]
		public System.Windows.GridLength CouplerRangeColumnWidth
		{
			get { return (System.Windows.GridLength)this["CouplerRangeColumnWidth"]; }
			set { this["CouplerRangeColumnWidth"] = value; }
		}
		/// <summary>
		/// Column widths are saved in grid order and restored by position, so reordering columns in
		/// the XAML would give them each other's widths.
		/// </summary>
		protected override void OnSaveSettings()
		{
			ReinfPartitionsWindow window = (ReinfPartitionsWindow)this.Window;
			GridColumnWidths = new DataGridLengthList();
			foreach(DataGridColumn gridColumn in window.PartitionGrid.Columns)
			{
				GridColumnWidths.Add(gridColumn.Width);
			}

			RebarStartNumberColumnWidth = window.RebarStartWidth;
			RebarRangeColumnWidth = window.RebarRangeWidth;
			FabricStartNumberColumnWidth = window.FabricStartWidth;
			FabricRangeColumnWidth = window.FabricRangeWidth;
			CouplerStartNumberColumnWidth = window.CouplerStartWidth;
			CouplerRangeColumnWidth = window.CouplerRangeWidth;
		}

		protected override void OnApplySettings()
		{
			ReinfPartitionsWindow window = (ReinfPartitionsWindow)this.Window;

			int index = 0;
			foreach(DataGridLength width in GridColumnWidths)
			{
				// A stored list longer than the current set of columns is cut off rather than
				// indexing past the end.
				if(index >= window.PartitionGrid.Columns.Count)
				{
					break;
				}

				window.PartitionGrid.Columns[index++].Width = width;
			}

			window.RebarStartWidth = RebarStartNumberColumnWidth;
			window.RebarRangeWidth = RebarRangeColumnWidth;
			window.FabricStartWidth = FabricStartNumberColumnWidth;
			window.FabricRangeWidth = FabricRangeColumnWidth;
			window.CouplerStartWidth = CouplerStartNumberColumnWidth;
			window.CouplerRangeWidth = CouplerRangeColumnWidth;
		}
	}

	/// <summary>
	/// Placeholder class to allow TypeConverters to work with lists of column widths
	/// </summary>
	[TypeConverter(typeof(DataGridLengthListConverter))]
	public class DataGridLengthList : System.Collections.Generic.List<DataGridLength>
	{
		public DataGridLengthList()
		{
		}
	}
}
