using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.Addin.ViewSheetSetUI.Model;
using Autodesk.Revit.UI;

namespace Autodesk.Revit.Addin.ViewSheetSetUI.Controller
{
	/// <summary>
	/// Return true if there are visible views and that not all views are unchecked
	/// since the button only un-selects all.  That is if any ones are checked then
	/// we should allow one to uncheck them all.  If all are unchecked then there is
	/// no need to enable the button.
	/// </summary>
	// Token: 0x02000009 RID: 9
	public class CanCheckNoneConverter : System.Windows.Data.IMultiValueConverter
	{
		// Token: 0x0600002A RID: 42 RVA: 0x00002A08 File Offset: 0x00000C08
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// The first value is the all-checked state; null means only some views are checked.
			if (values != null && values.Length >= 2 && (values[0] is bool || values[0] == null) && values[1] is ObservableCollection<ViewEntity>)
			{
				bool? flag = (bool?)values[0];
				ObservableCollection<ViewEntity> observableCollection = (ObservableCollection<ViewEntity>)values[1];
				// Enabled when the state is true or indeterminate, so at least one view is
				// checked, and at least one view is visible.
				return (flag == null || flag == true) && observableCollection.Where((ViewEntity v) => v.Visible).Any<ViewEntity>();
			}
			return false;
		}

		// Token: 0x0600002B RID: 43 RVA: 0x0000297A File Offset: 0x00000B7A
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
