// Stand-in for the host CAD program: its import of a sketch file (Insert > Import CAD, .axm).
//  - HOST_IMPORT=<file>: in one transaction the host imports the file through the active server of the
//    sketch importer service (Document.Import with AXMImportOptions: the server converts it, the host reads
//    the result as one import instance); after the commit it raises FileImported.
using System;
using System.IO;
using Autodesk.Revit.DB;

namespace Host
{
    public partial class Session
    {
        private const string ImportCommand = "HOST_IMPORT=";

        private bool TryImportCommand(string name, out bool ok)
        {
            ok = true;
            if (!name.StartsWith(ImportCommand, StringComparison.Ordinal)) return false;
            ok = ImportFile(Path.GetFullPath(name.Substring(ImportCommand.Length)));
            return true;
        }

        private bool ImportFile(string path)
        {
            Document doc = Document;
            if (doc == null)
            {
                Console.WriteLine("  no model is open");
                return false;
            }
            ElementId id;
            using (Transaction t = new Transaction(doc, "Import"))
            {
                t.Start();
                id = doc.Import(path, new AXMImportOptions(), doc.ActiveView);
                if (id == null)
                {
                    t.RollBack();
                    Console.WriteLine("  " + Path.GetFileName(path) + " was not imported");
                    return false;
                }
                t.Commit();
            }
            m_context.Raise(nameof(m_context.FileImported), m_context.FileImported, m_context.Application, doc.LastImport);
            return true;
        }
    }
}
