using System.ComponentModel;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Input;

namespace Autodesk.Revit.WPFFramework.Controls {
	/// <summary>
	/// Adds continue routing when CommitEdit in DataGrid fails.
	/// </summary>
	public class DataGridNonBlocking : DataGrid {
		/// <summary>
		/// Raises the System.Windows.Controls.DataGrid.CanExecuteBeginEdit event.
		/// </summary>
		protected override void OnCanExecuteBeginEdit(CanExecuteRoutedEventArgs e) {
			base.OnCanExecuteBeginEdit(e);
			// When editable, begin-edit is always allowed and handled here. When read-only, the
			// command goes on to ancestors instead of being consumed.
			if (!IsReadOnly) {
				e.CanExecute = true;
				e.Handled = true;
			}
			else {
				e.ContinueRouting = true;
			}
		}

		/// <summary>
		/// Raises the System.Windows.Controls.DataGrid.ExecutedCommitEdit event.
		/// </summary>
		protected override void OnExecutedCommitEdit(ExecutedRoutedEventArgs e) {
			// After the base commit, the row edit in DataGrid's non-public EditableItems view is
			// also committed. The reflection lookup yields null and does nothing if the property
			// is not found.
			base.OnExecutedCommitEdit(e);
			var flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
			var pi = GetType().BaseType.GetProperty("EditableItems", flags);
			IEditableCollectionView itemList = (IEditableCollectionView)(pi?.GetValue(this)	);
			itemList?.CommitEdit();
		}
	}
}
