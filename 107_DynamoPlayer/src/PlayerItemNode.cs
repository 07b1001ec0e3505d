/*
 * Data describing one graph node as reported to a client: its current value, widget type, limits
 * or choices, role, and any warnings or errors in IssueInfos. IssueType and NodeRole carry
 * upper-case aliases that share values with the main names.
 */
using System;
using System.Collections.Generic;

namespace DynamoPlayer
{
    /// <summary>
    /// The aliases equal the main values, so NONE == Unknown, WARNING == Warning and ERROR ==
    /// Error.
    /// </summary>
    public enum IssueType { Unknown, Warning, Error,
        // names the hosts use
        NONE = Unknown, WARNING = Warning, ERROR = Error }
    public class IssueInfo
    {
        public IssueType Type;
        public string Message;
        public string Url;
    }
    public class PlayerItemNode
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string NickName { get; set; }
        public string Description { get; set; }
        public string Value { get; set; }
        public string Type { get; set; }
        public string InfoText { get; set; }
        public string ExtraInfoText { get; set; }
        public List<string> ChoiceList { get; set; }
        public string Min { get; set; }
        public string Max { get; set; }
        public string Step { get; set; }
        public bool IsInt { get; set; }
        public string UnitId { get; set; }
        public bool LegacyOutput { get; set; }
        public bool IsValid { get; set; }
        public bool ActionNeeded { get; set; }
        public enum NodeRole { None ,Input,Output,
            // names the hosts use
            NONE = None, INPUT = Input, OUTPUT = Output }
        public NodeRole Role { get; set; } 
        /// <summary>
        /// A plain field that the constructor leaves null until a list is assigned.
        /// </summary>
        public List<IssueInfo> IssueInfos;

        /// <summary>
        /// A new node starts valid, with no action needed and no role.
        /// </summary>
        public PlayerItemNode()
        {
            ActionNeeded = false;
            IsValid = true;
            Role = NodeRole.None;
        }

    }
}
