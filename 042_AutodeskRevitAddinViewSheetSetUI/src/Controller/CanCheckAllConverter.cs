using System;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.Addin.ViewSheetSetUI.Model;
using Autodesk.Revit.UI;

namespace Autodesk.Revit.Addin.ViewSheetSetUI.Controller
{
	/// <summary>
	/// Return true if there are visible views and that not all views are checked since 
	/// the button only select all of the visible ones.  That is if any views are hidden,
	/// clicking the select all button will obviously not select any hidden views and the
	/// all checked state would not be true because not all views are checked.
	/// </summary>
	// Token: 0x02000008 RID: 8
	public class CanCheckAllConverter : System.Windows.Data.IMultiValueConverter
	{
		// Token: 0x06000027 RID: 39 RVA: 0x00002924 File Offset: 0x00000B24
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// A null first value stands for the indeterminate state of a three-state check box,
			// where some views are checked.
			if (values != null && values.Length >= 2 && (values[0] is bool || values[0] == null) && values[1] is ObservableCollection<ViewEntity>)
			{
				bool? flag = (bool?)values[0];
				ObservableCollection<ViewEntity> observableCollection = (ObservableCollection<ViewEntity>)values[1];
				// Enabled when the all-checked state is false or indeterminate and at least one
				// view is visible; with no visible views there is nothing to check.
				return (flag == null || flag == false) && observableCollection.Where((ViewEntity v) => v.Visible).Any<ViewEntity>();
			}
			return false;
		}

		// Token: 0x06000028 RID: 40 RVA: 0x0000297A File Offset: 0x00000B7A
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
