// Stand-in for the host API's revisions-on-sheet UI service (Autodesk.Revit.UI.IRevisionsOnSheetUIServer,
// RevisionsOnSheetUIServiceData) and the single-server service's active server: the host asks the active
// server of the service to show its dialog for the selected elements.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;

namespace Autodesk.Revit.UI
{
    public interface IRevisionsOnSheetUIServer : IExternalServer
    {
        bool ShowDialog(RevisionsOnSheetUIServiceData data);
    }

    public partial class RevisionsOnSheetUIServiceData
    {
        private readonly IList<ElementId> m_ids;

        internal RevisionsOnSheetUIServiceData(Document document, IList<ElementId> elementIds)
        {
            Document = document;
            m_ids = new List<ElementId>(elementIds);
        }

        public Document Document { get; }
        public IList<ElementId> GetRevitElementIds() => new List<ElementId>(m_ids);
    }
}

namespace Autodesk.Revit.DB.ExternalService
{
    public partial class ExternalServices
    {
        public static partial class BuiltInExternalServices
        {
            public static readonly ExternalServiceId RevisionsOnSheetUIService = new ExternalServiceId(new Guid("5a0c1d3e-0001-4e0b-9d1a-000000000010"), "RevisionsOnSheetUIService", false);
        }
    }

    public partial class SingleServerService
    {
        private Guid m_activeServerId;

        /// <summary>Makes a server added to this service the one the host asks.</summary>
        public void SetActiveServer(Guid serverId)
        {
            if (GetServer(serverId) == null) throw new Exceptions.ArgumentException("No server with id " + serverId + " is added to " + ServiceId + ".");
            m_activeServerId = serverId;
            Console.WriteLine("[Service] " + ServiceId + ": active server: " + GetServer(serverId).GetName());
        }

        public Guid GetActiveServerId() => m_activeServerId;
    }
}
