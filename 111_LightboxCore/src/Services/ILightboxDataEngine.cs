/*
 * Hands out typed repositories per project id and closes a project.
 */
using LightboxCore.Repository;

namespace LightboxCore.Services
{
    public interface ILightboxDataEngine
    {
        IRepository<T> GetRepository<T>(string strLightboxProjectId);

        void CloseProject(string strLightboxProjectId);
    }
}
