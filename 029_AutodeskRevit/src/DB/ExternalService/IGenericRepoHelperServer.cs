/*
 * Declares an external server whose two methods each take a document and a Guid, one for undo and
 * one for redo.
 */
namespace Autodesk.Revit.DB.ExternalService {
	using Autodesk.Revit.DB.ExternalService;
	using System;
	using System.Runtime.InteropServices;
	using Autodesk.Revit.DB;
	
	public interface IGenericRepoHelperServer : IExternalServer {
		
		void Undo(Autodesk.Revit.DB.Document doc, Guid id);
		void Redo(Autodesk.Revit.DB.Document doc, Guid id);
	}
}
