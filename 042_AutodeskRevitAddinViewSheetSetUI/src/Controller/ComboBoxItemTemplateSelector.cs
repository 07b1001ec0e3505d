using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Autodesk.Revit.Addin.ViewSheetSetUI.Controller
{
	/// <summary>
	/// Provides template selection logic for the combobox such that the template used to 
	/// display the chosen selection differs (simpler) than that that is used to show all
	/// of the available items in the dropdown list.
	/// </summary>
	// Token: 0x0200000A RID: 10
	public class ComboBoxItemTemplateSelector : System.Windows.Controls.DataTemplateSelector
	{
		// Token: 0x0600002E RID: 46 RVA: 0x00002A90 File Offset: 0x00000C90
		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			// The search starts at the container's parent and walks up the visual tree; a
			// ComboBoxItem ancestor means the item is drawn inside the drop-down list.
			while (container != null)
			{
				container = VisualTreeHelper.GetParent(container);
				if (container is System.Windows.Controls.ComboBoxItem)
				{
					return DropDownTemplate;
				}
			}
			// No ComboBoxItem ancestor means the item is drawn in the closed box's selection area.
			return SelectedTemplate;
		}

		public System.Windows.DataTemplate DropDownTemplate { get; set; }

		// Token: 0x17000031 RID: 49
		// (get) Token: 0x06000031 RID: 49 RVA: 0x000029CE File Offset: 0x00000BCE
		// (set) Token: 0x06000032 RID: 50 RVA: 0x000029D6 File Offset: 0x00000BD6
		public System.Windows.DataTemplate SelectedTemplate { get; set; }
	}
}
