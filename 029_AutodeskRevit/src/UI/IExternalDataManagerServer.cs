/*
 * Declares a data manager server that supplies a title, commands, column names and the columns to
 * display, returns a document's rows as extensible storage entities, and handles command and
 * cell-edit callbacks on those rows.
 */
namespace Autodesk.Revit.UI {
	using Autodesk.Revit;
	using Autodesk.Revit.DB.ExternalService;
	using Autodesk.Revit.DB;
	using Autodesk.Revit.UI;
	using System.Collections.Generic;
	using Autodesk.Revit.DB.ExtensibleStorage;
	
	public interface IExternalDataManagerServer : IExternalServer {
		
		string GetTitle();
		
		IList<ExternalDataManagerCommand> GetCommands();
		
		IDictionary<string, string> GetColumnsNames();
		
		IList<string> GetDisplayColumns();
		
		IList<Entity> GetData(Document document);
		
		/// <summary>
		/// Receives the command name with the list of rows it applies to.
		/// </summary>
		void OnCommand(Document document, string commandName, IList<Entity> rows);
		
		void OnCellDataChanged(Document document, Entity row, string column);
	}
}
