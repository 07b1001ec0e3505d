/*
 * Declares a helper contract with a merge step and three document callbacks for preparing,
 * succeeding or failing a save to central.
 */
namespace Autodesk.Revit.DB {
	using System.Runtime.CompilerServices;
	using Autodesk.Revit;
	using System.Collections.Generic;
	
	public interface IGenericRepoHelper {
		
		/// <summary>
		/// Gets the central GenericRepoLocalStorage data and a set of element ids, so each id is
		/// listed at most once.
		/// </summary>
		void MergeIntoSelf(Autodesk.Revit.DB.Document doc, Autodesk.Revit.DB.GenericRepoLocalStorage centralData, ISet<Autodesk.Revit.DB.ElementId> toDeleteFromOther);
		
		void PrepareForSaveToCentral(Autodesk.Revit.DB.Document doc);
		
		void SaveToCentralSucceeded(Autodesk.Revit.DB.Document doc);
		
		void SaveToCentralFailed(Autodesk.Revit.DB.Document doc);
	}
}
