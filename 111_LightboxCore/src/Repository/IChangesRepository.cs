/*
 * Stores change records per reference: list them all, fetch one by external element id, or remove
 * all for a reference.
 */
using LightboxCore.Model;
using LightboxCore.Services;
using System.Collections;
using System.Collections.Generic;

namespace LightboxCore.Repository
{
    public interface IChangesRepository : IRepository<ChangeInfo>
    {
        IEnumerable<ChangeInfo> Find(int nReferenceId);
        ChangeInfo Find(int nReferenceId, string strExternalElementId);
        bool RemoveByReference(int nReferenceId);
    }
}
