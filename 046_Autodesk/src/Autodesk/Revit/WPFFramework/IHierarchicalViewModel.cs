/*
 * Declares a tree-node contract in which each view model exposes child view models.
 */
using System.Collections.Generic;

namespace Autodesk.Revit.WPFFramework {
	public interface IHierarchicalViewModel {
		List<IHierarchicalViewModel> Children { get; }
	}
}
