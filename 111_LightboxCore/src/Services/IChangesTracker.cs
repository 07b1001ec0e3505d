/*
 * Gets the change status for a project and reference, with an optional filter and target version,
 * and acknowledges one object's changes.
 */
using System.Threading.Tasks;
using LightboxCore.Client;
using LightboxCore.Model;
using LightboxCore.Repository;

namespace LightboxCore.Services
{
    public interface IChangesTracker
    {
        Task<ChangesStatus> GetChangesStatusAsync(string strLBProjectId, int nReferenceId, IChangesFilter filterChanges = null, int targetVer = 0);
        bool AcknowledgeObjectChanges(string lightboxProjectId, int nReferenceId, string strExternalId);
    }
}
