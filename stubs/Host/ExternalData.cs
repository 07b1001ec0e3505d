// Stand-in for the host CAD program: its external data views, through the external-data API's native
// side (part 029 with 094). The servers are those add-ins add to the host's ExternalDataTypeService
// and ExternalDataManagerService.
//  - HOST_EXTERNAL_DATA: each external data type server is asked for its type properties, and for the
//    status of each of its instances in the model (elements of category ExternalData, see
//    stubs/Native/094/ExternalData.094.cs), shown with the values of those properties.
//  - HOST_EXTERNAL_DATA_ADD=<server guid>: the server is asked for a new instance, which is added to the model.
//  - HOST_EXTERNAL_DATA_MANAGER[=<command name>]: the external data manager dialog of each data manager
//    server (title, display columns, a row per entity of its data, its commands); with a command name,
//    that command of the servers that offer it runs (on all rows when it is item based).
using System;
using Autodesk.Revit.DB;

namespace Host
{
    public partial class Session
    {
        private const string AddCommand = "HOST_EXTERNAL_DATA_ADD=";
        private const string ManagerCommand = "HOST_EXTERNAL_DATA_MANAGER";

        /// <summary>Runs an external data command of the host; false when the name is none of them.</summary>
        private bool TryExternalDataCommand(string name, out bool ok)
        {
            ok = true;
            if (name == "HOST_EXTERNAL_DATA")
            {
                if (Document != null) Autodesk.Revit.Proxy.ExternalDataHost.Report(Document);
                return true;
            }
            if (name.StartsWith(AddCommand, StringComparison.Ordinal))
            {
                ok = Document != null && Guid.TryParse(name.Substring(AddCommand.Length), out Guid serverId)
                    && ExternalDataTypeManager.OnAddLink_Click(Document, serverId) != null;
                Console.WriteLine("[ExternalData] add: " + (ok ? "added" : "nothing added"));
                return true;
            }
            if (name == ManagerCommand || name.StartsWith(ManagerCommand + "=", StringComparison.Ordinal))
            {
                string command = name.Length > ManagerCommand.Length ? name.Substring(ManagerCommand.Length + 1) : null;
                ok = Document != null && Autodesk.Revit.Proxy.ExternalDataHost.ShowManager(Document, command);
                return true;
            }
            return false;
        }
    }
}
