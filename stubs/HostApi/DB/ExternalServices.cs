// Stand-in for the host API's external services (Autodesk.Revit.DB.ExternalService: ExternalServiceId,
// ExternalServices.BuiltInExternalServices, IExternalServer, ExternalService, MultiServerService,
// ExternalServiceRegistry): the services the host offers, each holding the servers add-ins add to it.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.ExternalService
{
    public partial class ExternalServiceId : IEquatable<ExternalServiceId>
    {
        internal ExternalServiceId(Guid guid, string name, bool multiServer)
        {
            Guid = guid;
            Name = name;
            IsMultiServer = multiServer;
        }

        public Guid Guid { get; }
        internal string Name { get; }
        internal bool IsMultiServer { get; }

        public bool Equals(ExternalServiceId other) => !(other is null) && other.Guid == Guid;
        public override bool Equals(object obj) => Equals(obj as ExternalServiceId);
        public override int GetHashCode() => Guid.GetHashCode();
        public override string ToString() => Name;

        public static bool operator ==(ExternalServiceId a, ExternalServiceId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ExternalServiceId a, ExternalServiceId b) => !(a == b);
    }

    public partial class ExternalServices
    {
        /// <summary>The services of the host. The ids are the stand-in's own.</summary>
        public static partial class BuiltInExternalServices
        {
            public static readonly ExternalServiceId ExternalResourceService = new ExternalServiceId(new Guid("5a0c1d3e-0001-4e0b-9d1a-000000000001"), "ExternalResourceService", true);
            public static readonly ExternalServiceId ExternalResourceUIService = new ExternalServiceId(new Guid("5a0c1d3e-0001-4e0b-9d1a-000000000002"), "ExternalResourceUIService", true);
            public static readonly ExternalServiceId DuctFittingAndAccessoryPressureDropService = new ExternalServiceId(new Guid("5a0c1d3e-0001-4e0b-9d1a-000000000003"), "DuctFittingAndAccessoryPressureDropService", true);
            public static readonly ExternalServiceId PipeFittingAndAccessoryPressureDropService = new ExternalServiceId(new Guid("5a0c1d3e-0001-4e0b-9d1a-000000000004"), "PipeFittingAndAccessoryPressureDropService", true);
            public static readonly ExternalServiceId EntitlementExternalService = new ExternalServiceId(new Guid("5a0c1d3e-0001-4e0b-9d1a-000000000005"), "EntitlementExternalService", false);

            internal static IEnumerable<ExternalServiceId> All => new[]
            {
                ExternalResourceService, ExternalResourceUIService, DuctFittingAndAccessoryPressureDropService,
                PipeFittingAndAccessoryPressureDropService, EntitlementExternalService,
                RevisionsOnSheetUIService, PathOfTravelCalculationService,
            };
        }
    }

    public interface IExternalServer
    {
        Guid GetServerId();
        ExternalServiceId GetServiceId();
        string GetName();
        string GetVendorId();
        string GetDescription();
    }

    /// <summary>A service: the servers added to it, by server id, in the order they were added.</summary>
    public partial class ExternalService
    {
        private readonly List<IExternalServer> m_servers = new List<IExternalServer>();

        internal ExternalService(ExternalServiceId id) { ServiceId = id; }

        internal ExternalServiceId ServiceId { get; }

        /// <summary>Adds a server of this service; a server of another service or an id added already is refused.</summary>
        public void AddServer(IExternalServer server)
        {
            if (server == null) throw new Exceptions.ArgumentException("The server is null.");
            if (server.GetServiceId() != ServiceId)
                throw new Exceptions.ArgumentException("The server " + server.GetName() + " belongs to another service than " + ServiceId + ".");
            if (GetServer(server.GetServerId()) != null)
                throw new Exceptions.ArgumentException("A server with id " + server.GetServerId() + " is added already.");
            m_servers.Add(server);
            Console.WriteLine("[Service] " + ServiceId + ": server added: " + server.GetName());
        }

        public IList<Guid> GetRegisteredServerIds() => m_servers.ConvertAll(s => s.GetServerId());

        public IExternalServer GetServer(Guid serverId) => m_servers.Find(s => s.GetServerId() == serverId);

        internal IList<IExternalServer> Servers => m_servers;
    }

    public partial class MultiServerService : ExternalService
    {
        internal MultiServerService(ExternalServiceId id) : base(id) { }
    }

    public partial class SingleServerService : ExternalService
    {
        internal SingleServerService(ExternalServiceId id) : base(id) { }
    }

    public static partial class ExternalServiceRegistry
    {
        /// <summary>The service of this id in the running host; null when the host offers none.</summary>
        public static ExternalService GetService(ExternalServiceId serviceId)
        {
            HostContext context = HostContext.Current;
            if (context == null || serviceId == null) return null;
            return context.ExternalServices.TryGetValue(serviceId, out ExternalService service) ? service : null;
        }
    }
}

namespace Autodesk.Revit
{
    using Autodesk.Revit.DB.ExternalService;

    internal partial class HostContext
    {
        private Dictionary<ExternalServiceId, ExternalService> m_externalServices;

        /// <summary>The services of this host run, made on first use.</summary>
        internal Dictionary<ExternalServiceId, ExternalService> ExternalServices
        {
            get
            {
                if (m_externalServices == null)
                {
                    m_externalServices = new Dictionary<ExternalServiceId, ExternalService>();
                    foreach (ExternalServiceId id in DB.ExternalService.ExternalServices.BuiltInExternalServices.All)
                        m_externalServices[id] = id.IsMultiServer ? new MultiServerService(id) : (ExternalService)new SingleServerService(id);
                }
                return m_externalServices;
            }
        }
    }
}
