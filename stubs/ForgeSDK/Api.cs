// Stands in for the cloud platform SDK's API clients (Autodesk.Forge): hubs, projects, folders, items,
// versions (data management) and derivatives (model derivative), with the calls 074 makes.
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
        Task<ApiResponse<dynamic>> GetItemAsyncWithHttpInfo(string projectId, string itemId);

        Task<ApiResponse<dynamic>> GetItemVersionsAsyncWithHttpInfo(string projectId, string itemId);
    }

    public interface IDerivativesApi
    {
        Task<ApiResponse<dynamic>> GetManifestAsyncWithHttpInfo(string urn, string acceptEncoding = null);
    }

    public class HubsApi : ApiClientBase, IHubsApi
    {
        public HubsApi(string basePath) : base(basePath) { }
    }

    public class ProjectsApi : ApiClientBase, IProjectsApi
    {
        public ProjectsApi(string basePath) : base(basePath) { }
    }

    public class FoldersApi : ApiClientBase, IFoldersApi
    {
        public FoldersApi(string basePath) : base(basePath) { }
    }

    public class VersionsApi : ApiClientBase, IVersionsApi
    {
        public VersionsApi(string basePath) : base(basePath) { }
    }

    public class ItemsApi : ApiClientBase, IItemsApi
    {
        public ItemsApi(string basePath) : base(basePath) { }

        public Task<ApiResponse<dynamic>> GetItemAsyncWithHttpInfo(string projectId, string itemId) =>
            GetAsync("/data/v1/projects/" + projectId + "/items/" + itemId);

        public Task<ApiResponse<dynamic>> GetItemVersionsAsyncWithHttpInfo(string projectId, string itemId) =>
            GetAsync("/data/v1/projects/" + projectId + "/items/" + itemId + "/versions");
    }

    public class DerivativesApi : ApiClientBase, IDerivativesApi
    {
        public DerivativesApi(string basePath) : base(basePath) { }

        public Task<ApiResponse<dynamic>> GetManifestAsyncWithHttpInfo(string urn, string acceptEncoding = null) =>
            GetAsync("/modelderivative/v2/designdata/" + urn + "/manifest");
    }
}
