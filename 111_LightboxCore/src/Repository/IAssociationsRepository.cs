/*
 * Association store with lookups by local id, by external id within a reference, by rules set and
 * by reference; each lookup can return several matches.
 */
using LightboxCore.Model;
using LightboxCore.Services;
using System.Collections;
using System.Collections.Generic;

namespace LightboxCore.Repository
{
    public interface IAssociationsRepository : IRepository<Association>
    {
        IEnumerable<Association> FindByLocalId(string localId);
        IEnumerable<Association> FindByExternalId(int nReferenceId, string externalId);
        IEnumerable<Association> FindByRulesSetId(int nRulesSetId);
        IEnumerable<Association> FindByExternalReferenceId(int nReferenceId);
    }
}
