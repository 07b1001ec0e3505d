/*
 * Contract for a graph runner: Init takes a thumbnail flag, and ExecuteGraph returns a pending
 * flag plus its response.
 */
using IO.Swagger.Models;

namespace RestDynamoCore.Services
{
    public interface IDynamoRunnerService
    {
        void Init(bool createThumbnails);
        
        // ExecuteGraph(body, optional)
        // (isStillRunning, execute result response)
        (bool, ExecuteResponse) ExecuteGraph(object body, string dependencyPath = null);
    }
}
