/*
 * Runs rules for a project: all rules over a change status or a change list, the rules for one
 * trigger and local element, or a single rule with an argument array; each call returns an
 * ErrorCode.
 */
using LightboxCore.Model;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace LightboxCore.Services
{
    public interface IRulesExecutor
    {
        ErrorCode ExecuteAllRules(string localProjId, ChangesStatus changes);
        ErrorCode ExecuteAllRules(string localProjId, int nReferenceId, IEnumerable<ChangeInfo> changes);
        ErrorCode ExecuteRulesByTrigger(string localProjId, RuleTriggerEnum trigger, string localElementId);

        ErrorCode Execute(Rule rule, object[] parametersArray);
    }
}
