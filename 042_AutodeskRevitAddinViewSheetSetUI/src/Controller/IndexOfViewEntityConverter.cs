using Autodesk.Revit.Addin.ViewSheetSetUI.Model;

namespace Autodesk.Revit.Addin.ViewSheetSetUI.Controller
{
	/// <summary>
	/// Binding a ListViewItem's View.Cell.ItemNumber to the IndexOfViewEntityConverter will cause the target to compute the index of the bound ViewEntity
	/// to the specified the item's parent ListViewItem (if available).
	/// If a specified <b>isSetPredicate</b> is provided the <b>index</b> will be the index of the bound ViewEntity in the
	/// set of items filtered by the predicate that is produced by boolean set of the predicate - conversly,
	/// if no is-set predicate is specifid then the index is the index of the bound ViewEntity in its parent (if any).
	/// NOTE not all usages require that an index be identified about an element and hence no converted value are produced.
	/// NOTES:
	///   Intended to be simplistic, bindable equivalent to the similarly purposed index-of attached properties provided in non-GridView scenarios.
	/// </summary>
	// Token: 0x0200000E RID: 14
	public class IndexOfViewEntityConverter : IndexOfConverter<ViewEntity>
	{
	}
}
