using Autodesk.Revit.DB;

namespace ATFRevitProducerTranslator
{
	/// <summary>
	/// What one translation works on: the document, the output file and the export options (may be null).
	/// </summary>
	public class ATFPTranslationArguments
	{
		public ATFPTranslationArguments(Document hDocument, string hOutputFileName, ATFBaseExportOptions hExportOptions)
		{
			Document = hDocument;
			OutputFileName = hOutputFileName;
			RevitExportOptions = hExportOptions;
		}

		public Document Document { get; }
		public string OutputFileName { get; }
		public ATFBaseExportOptions RevitExportOptions { get; }
	}
}
