/*
 * Contract for add-ins that name themselves, list force data paths for a document, and read one
 * force value into a ref argument, returning a bool.
 */
namespace Autodesk.SteelConnectionsDB;

using System.Collections.Generic;
using Document = Autodesk.Revit.DB.Document;
using ElementId = Autodesk.Revit.DB.ElementId;

public interface IForceProviderAddIn
{
    string GetName();
    List<string> GetForcePaths(Document doc);
    bool GetForce(string dataPath, Document doc, ElementId elemId, ForceId forceId, ref double f);
}
