/*
 * Gives access to rules: the full repository, all rule ids, the ids for one trigger, or a single
 * rule by Guid.
 */
using System;
using System.Collections.Generic;
using LightboxCore.Repository;
using LightboxCore.Model;

namespace LightboxCore.Services
{
    public interface IRulesManager
    {
        IRepository<Rule> GetRules();
        List<Guid> GetRulesIds();
        List<Guid> GetRulesByTrigger( RuleTriggerEnum trigger );
        Rule GetRuleById(Guid id);
    }
}
