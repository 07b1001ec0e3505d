/*
 * Turns every OnChange rule of Dynamo type into a script run for one local element.
 * ExecuteAllRules asks the rules manager for OnChange rule ids and resolves each id to a rule. It
 * pairs the rule's Action, used as the script name, with an input that carries the element id. The
 * player is initialised once, and then each script is queued in rule order.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using LightboxCore;
using LightboxCore.Model;
using LightboxCore.Services;

namespace Autodesk.LightboxUI
{
    internal class DynamoRulesExecutor
    {
        private IRulesManager _rulesManager;
        private DynamoScriptPlayerApplication _dynScriptPlayer;
        public DynamoRulesExecutor(IRulesManager rulesMan, DynamoScriptPlayerApplication dynScriptPlayer)
        {
            _rulesManager = rulesMan;
            _dynScriptPlayer = dynScriptPlayer;
        }

        public ErrorCode ExecuteAllRules(ElementId localElementId)
        {
            //Get all dyn scripts that should be executed on this association change...
            List<Guid> dynScriptsIds = _rulesManager.GetRulesByTrigger(RuleTriggerEnum.OnChange);

            List<Tuple<string, DynamoScriptInput>> dynamoPlayerItems = new List<Tuple<string, DynamoScriptInput>>();

            //go through each rule and prepare a Dynamo item for rule execution
            foreach (var guid in dynScriptsIds)
            {
                Rule currentRule = _rulesManager.GetRuleById(guid);
                // Ids that no longer resolve to a rule, and rules of other types, are skipped.
                if (currentRule != null)
                {
                    //we use a script if its type is Dynamo...
                    var cruleType = RuleType.GetEnum(currentRule.Type);
                    if (cruleType == RuleTypeEnum.Dynamo)
                    {
                        //collect input data
                        DynamoScriptInput currentScriptInput = new DynamoScriptInput();
                        // The element id becomes the input value as text, so an id of 12345 gives
                        // "12345"; the rule context's class name and assembly become the fallback
                        // node name and id.
                        currentScriptInput.Value = localElementId.IntegerValue.ToString();
                        currentScriptInput.Name = currentRule.Context.FullClassName;
                        currentScriptInput.Uid = currentRule.Context.Assembly;

                        dynamoPlayerItems.Add(Tuple.Create(currentRule.Action, currentScriptInput));
                    }
                }
            }

            //execute dyn scripts...
            if (dynamoPlayerItems.Count > 0)
            {
                // The player is started only when at least one script will run, so no Dynamo
                // startup happens when no rules match.
                _dynScriptPlayer.Init();
                foreach (var currentPlayerItem in dynamoPlayerItems)
                {
                    _dynScriptPlayer?.RunScript(currentPlayerItem.Item1, currentPlayerItem.Item2);
                }
            }

            // Always reports OK, whatever happened inside the player.
            return ErrorCode.OK;
        }
    }
}
