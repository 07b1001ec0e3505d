/*
 * Maps rule triggers and rule types between enum values and their string names, in both
 * directions. GetString returns an empty string for NotDefined or any value outside the switch.
 * GetEnum returns NotDefined for any unknown, null or differently cased string, since a C# string
 * switch matches ordinally and case-sensitively. For every named member, a round trip such as
 * ElementAdded to "ElementAdded" and back yields the same value.
 */
using System;

namespace LightboxCore.Model
{
    /// <summary>
    /// The numbers differ from ChangeTypeEnum: ElementModified is 1 here but 2 there, so the two
    /// enums correspond only by name, not by integer value.
    /// </summary>
    public enum RuleTriggerEnum
    {
        NotDefined = 0,
        ElementModified,
        ElementAdded,
        ElementDeleted,
        OnChange,
        RevitElementCreated
    }

    public static class RuleTrigger
    {
        /// <summary>
        /// These constants are both GetString's output and GetEnum's case labels, so editing one
        /// string changes both directions.
        /// </summary>
        public const string ElementModifiedStr = "ElementModified";
        public const string ElementAddedStr = "ElementAdded";
        public const string ElementDeletedStr = "ElementDeleted";
        public const string OnChangeStr = "OnChange";
        public const string RevitElementCreatedStr = "RevitElementCreated";

        public static string GetString(RuleTriggerEnum ruleTrigger)
        {
            string retVal = String.Empty;
            switch (ruleTrigger)
            {
                case RuleTriggerEnum.ElementModified:
                    retVal = ElementModifiedStr;
                    break;
                case RuleTriggerEnum.ElementAdded:
                    retVal = ElementAddedStr;
                    break;
                case RuleTriggerEnum.ElementDeleted:
                    retVal = ElementDeletedStr;
                    break;
                case RuleTriggerEnum.OnChange:
                    retVal = OnChangeStr;
                    break;
                case RuleTriggerEnum.RevitElementCreated:
                    retVal = RevitElementCreatedStr;
                    break;
                default:
                    retVal = string.Empty;
                    break;
            }

            return retVal;
        }

        public static RuleTriggerEnum GetEnum(string ruleTriggerStr)
        {
            RuleTriggerEnum retVal = RuleTriggerEnum.NotDefined;
            // Example: "elementadded" in lower case matches no label and yields NotDefined.
            switch (ruleTriggerStr)
            {
                case ElementModifiedStr:
                    retVal = RuleTriggerEnum.ElementModified;
                    break;
                case ElementAddedStr:
                    retVal = RuleTriggerEnum.ElementAdded;
                    break;
                case ElementDeletedStr:
                    retVal = RuleTriggerEnum.ElementDeleted;
                    break;
                case OnChangeStr:
                    retVal = RuleTriggerEnum.OnChange;
                    break;
                case RevitElementCreatedStr:
                    retVal = RuleTriggerEnum.RevitElementCreated;
                    break;
                default:
                    retVal = RuleTriggerEnum.NotDefined;
                    break;
            }

            return retVal;
        }
    }

    /// <summary>
    /// NotDefined is zero, so a default RuleTypeEnum value means no known type.
    /// </summary>
    public enum RuleTypeEnum
    {
        NotDefined = 0,
        Addin,
        Dynamo
    }

    public static class RuleType
    {
        /// <summary>
        /// Used both as GetString output and as GetEnum labels, which keeps the mapping symmetric.
        /// </summary>
        public const string AddinStr = "Addin";
        public const string DynamoStr = "Dynamo";

        public static string GetString(RuleTypeEnum ruleType)
        {
            string retVal = String.Empty;
            switch (ruleType)
            {
                case RuleTypeEnum.Addin:
                    retVal = AddinStr;
                    break;
                case RuleTypeEnum.Dynamo:
                    retVal = DynamoStr;
                    break;
                default:
                    retVal = string.Empty;
                    break;
            }

            return retVal;
        }

        public static RuleTypeEnum GetEnum(string ruleTypeStr)
        {
            RuleTypeEnum retVal = RuleTypeEnum.NotDefined;
            // Any string other than these two exact names, null included, falls through to
            // NotDefined.
            switch (ruleTypeStr)
            {
                case AddinStr:
                    retVal = RuleTypeEnum.Addin;
                    break;

                case DynamoStr:
                    retVal = RuleTypeEnum.Dynamo;
                    break;

                default:
                    retVal = RuleTypeEnum.NotDefined;
                    break;
            }

            return retVal;
        }
    }
}
