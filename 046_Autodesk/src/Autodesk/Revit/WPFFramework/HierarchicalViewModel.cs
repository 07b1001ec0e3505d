using System.Collections.Generic;

namespace Autodesk.Revit.WPFFramework {
	/// <summary>
	/// Starts with an empty, non-null child list; subclasses may replace it through the protected
	/// setter.
	/// </summary>
	public class HierarchicalViewModel : ViewModel, IHierarchicalViewModel {
		/// <summary>
		/// Initializes a new instance of the <see cref="HierarchicalViewModel"/> class.
		/// </summary>
		public HierarchicalViewModel() {
			Children = new List<IHierarchicalViewModel>();
		}

		/// <summary>
		/// Gets the list of model children.
		/// </summary>
		/// <value>
		/// The list of children.
		/// </value>
		public List<IHierarchicalViewModel> Children { get; protected set; }
	}
}
