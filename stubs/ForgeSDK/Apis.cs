// Stand-in for the cloud platform SDK's API clients (Autodesk.Forge): data management (hubs, projects,
// folders, items, versions) and model derivative. Each is built with the service's base path; the calls
// the add-ins make are GETs of the service's documented routes under that path, answered as JSON.
using System;
using System.Threading.Tasks;
using Autodesk.Forge.Client;

namespace Autodesk.Forge
{
    public interface IHubsApi { }
    public interface IProjectsApi { }
    public interface IFoldersApi { }
    public interface IVersionsApi { }

    public interface IItemsApi
    {
        Task<ApiResponse<dynamic>> GetItemAsyncWithHttpInfo(string projectId, string itemId, bool? includePathInProject = null);
        Task<ApiResponse<dynamic>> GetItemVersionsAsyncWithHttpInfo(string projectId, string itemId);
    }

    public interface IDerivativesApi
    {
        Task<ApiResponse<dynamic>> GetManifestAsyncWithHttpInfo(string urn, string acceptEncoding = null);
    }

    public class HubsApi : ApiClientBase, IHubsApi { public HubsApi(string basePath) : base(basePath) { } }
    public class ProjectsApi : ApiClientBase, IProjectsApi { public ProjectsApi(string basePath) : base(basePath) { } }
    public class FoldersApi : ApiClientBase, IFoldersApi { public FoldersApi(string basePath) : base(basePath) { } }
    public class VersionsApi : ApiClientBase, IVersionsApi { public VersionsApi(string basePath) : base(basePath) { } }

    public class ItemsApi : ApiClientBase, IItemsApi
    {
        public ItemsApi(string basePath) : base(basePath) { }

        public Task<ApiResponse<dynamic>> GetItemAsyncWithHttpInfo(string projectId, string itemId, bool? includePathInProject = null)
            => GetJsonAsync("data/v1/projects/" + Uri.EscapeDataString(projectId) + "/items/" + Uri.EscapeDataString(itemId));

        public Task<ApiResponse<dynamic>> GetItemVersionsAsyncWithHttpInfo(string projectId, string itemId)
            => GetJsonAsync("data/v1/projects/" + Uri.EscapeDataString(projectId) + "/items/" + Uri.EscapeDataString(itemId) + "/versions");
    }

    public class DerivativesApi : ApiClientBase, IDerivativesApi
    {
        public DerivativesApi(string basePath) : base(basePath) { }

        public Task<ApiResponse<dynamic>> GetManifestAsyncWithHttpInfo(string urn, string acceptEncoding = null)
            => GetJsonAsync("modelderivative/v2/designdata/" + Uri.EscapeDataString(urn) + "/manifest");
    }
}
