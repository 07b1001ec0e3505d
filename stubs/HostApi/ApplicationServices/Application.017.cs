// Stand-in for host API application members the lightbox add-in (017) and the coordination model DB
// application (074) use (Autodesk.Revit.ApplicationServices): the host's debug modes, its in-house debug
// warnings, the add-in being started and the current user's add-in data folder. The debug modes set are
// those named in the environment variable HOST_DEBUG_MODES (separated by ';' or ',').
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public static bool IsDebugModeSet(string debugMode)
        {
            string modes = Environment.GetEnvironmentVariable("HOST_DEBUG_MODES") ?? "";
            return modes.Split(';', ',').Any(m => string.Equals(m.Trim(), debugMode, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A warning meant for the host's own developers: written to the console.</summary>
        public static void PostInHouseDbgWarn(string message, string author, string date, int line = 0, string file = null)
        {
            Console.WriteLine("[Debug warning] " + message);
        }
    }

    public partial class ControlledApplication
    {
        public AddInId ActiveAddInId => Context.ActiveAddInId;

        /// <summary>The current user's folder for add-in data (beside the user's add-ins folder).</summary>
        public string CurrentUsersAddinsDataFolderPath => Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Context.CurrentUserAddinsLocation).TrimEnd(Path.DirectorySeparatorChar)), "AddinsData");
    }
}

namespace Autodesk.Revit.DB.ExternalService
{
    using System.Collections.Generic;

    public partial class MultiServerService
    {
        private readonly Dictionary<Document, HashSet<Guid>> m_activeServers = new Dictionary<Document, HashSet<Guid>>();

        /// <summary>Makes a server active or not for a document (null: the default for every document).</summary>
        public void SetServerState(Guid serverId, Document document, bool active)
        {
            if (GetServer(serverId) == null) throw new Exceptions.ArgumentException("No server with id " + serverId + " is added.");
            Document key = document ?? s_defaultKey;
            if (!m_activeServers.TryGetValue(key, out var set)) m_activeServers[key] = set = new HashSet<Guid>();
            if (active) set.Add(serverId); else set.Remove(serverId);
        }

        public IList<Guid> GetActiveServerIds(Document document)
        {
            var ids = new HashSet<Guid>();
            if (m_activeServers.TryGetValue(s_defaultKey, out var all)) ids.UnionWith(all);
            if (document != null && m_activeServers.TryGetValue(document, out var own)) ids.UnionWith(own);
            return new List<Guid>(ids);
        }

        private static readonly Document s_defaultKey = new Document(null, null);
    }
}
