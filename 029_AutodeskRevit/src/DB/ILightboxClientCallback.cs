/*
 * Declares per-document callbacks keyed by element ids: a check for temporary graphics overrides,
 * adding and removing associations between local elements, and lookups of local and external
 * counterparts.
 */
namespace Autodesk.Revit.DB {
	using System.Runtime.InteropServices;
	using Autodesk.Revit.DB;
	using Autodesk.Revit.DB.ExternalService;
	using Autodesk.Revit.DB.ExtensibleStorage;
		
	public interface ILightboxClientCallback {
		
		/// <summary>
		/// Each bool result here is marshalled as a one-byte value (U1), not the default four-byte
		/// Win32 BOOL.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasTemporaryGraphicsOverrides(Autodesk.Revit.DB.Document doc, ElementId idElem);
		
		[return: MarshalAs(UnmanagedType.U1)]
		bool AddAssociationBetweenLocalElements(Autodesk.Revit.DB.Document doc, ElementId first, ElementId second);
		
		[return: MarshalAs(UnmanagedType.U1)]
		bool RemoveAssociationsForLocalElement(Autodesk.Revit.DB.Document doc, ElementId id);
		
		/// <summary>
		/// The two lookups return an ElementId rather than a success flag.
		/// </summary>
		ElementId GetLocalCounterPart(Autodesk.Revit.DB.Document doc, ElementId id);
		
		ElementId GetExternalCounterPart(Autodesk.Revit.DB.Document doc, ElementId id);
	}
}
