/*
 * Builds a results file path for a document from its file name without extension and its gbXML
 * document id, leaving the layout to ResultsManager.
 */
using Autodesk.Revit.DB;

namespace RouteAnalysisDB.Utilities
{
  class SimulexDocUtils
  {
    public static string GetPathNameFor(Document doc, string ext, string suffix = "", bool usename = false)
    {
      string filepath = System.IO.Path.GetFileNameWithoutExtension(doc.PathName);
      string identifier = ExportUtils.GetGBXMLDocumentId(doc).ToString();

      return SimulexNet.ResultsManager.GetPathNameFor(identifier, filepath, ext, suffix, usename);
    }
  }
} 
