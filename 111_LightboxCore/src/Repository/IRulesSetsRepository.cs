/*
 * Rules-set store that fetches one set by int id and resolves a collection of rule Guids to a set
 * id.
 */
using LightboxCore.Model;
using LightboxCore.Services;
using System;
using System.Collections;
using System.Collections.Generic;

namespace LightboxCore.Repository
{
    public interface IRulesSetsRepository : IRepository<RulesSet>, IRepositoryFindSingleById<int, RulesSet>
    {
        int FindRulesSetId(System.Collections.Generic.IEnumerable<Guid> rulesCollection);
    }
}
