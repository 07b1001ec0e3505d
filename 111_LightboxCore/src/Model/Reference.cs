using System;

namespace LightboxCore.Model
{
    /// <summary>
    /// Equality covers all fields, including LastKnownVersion, so a reference whose version
    /// advanced no longer equals its earlier copy.
    /// </summary>
    public class Reference
    {
        // database ID of the reference
        public int Id { get; set; } = -1;

        // to which project this reference applies to - the ID is cloud ProjectId (p.b1.????)
        public string ProjectId { get; set; }

        // Lineage ID of given "branch"
        public string LineageId { get; set; }

        // database ID of rules set belonging to this reference : association between references and rules is 1:n
        public int RulesSetId { get; set; } = -1;

        // last known version of the given project/lineage
        //  - we need this version to be able to tell what elements have been changed since this moment
        public int LastKnownVersion { get; set; } = -1;

        public Reference()
        {
        }

        public Reference(Reference other)
        {
            Id = other.Id;
            ProjectId = other.ProjectId;
            LineageId = other.LineageId;
            RulesSetId = other.RulesSetId;
            LastKnownVersion = other.LastKnownVersion;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Reference);
        }

        public bool Equals(Reference other)
        {
            // If parameter is null, return false.
            if (Object.ReferenceEquals(other, null))
            {
                return false;
            }

            // Optimization for a common success case
            if (Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (this.GetType() != other.GetType())
            {
                return false;
            }

            return (Id == other.Id &&
                    ProjectId == other.ProjectId &&
                    LineageId == other.LineageId &&
                    RulesSetId == other.RulesSetId &&
                    LastKnownVersion == other.LastKnownVersion);
        }

        public override int GetHashCode()
        {
            return (Id, ProjectId, LineageId, RulesSetId, LastKnownVersion).GetHashCode();
        }

        public static bool operator == (Reference left, Reference right)
        {
            if (object.ReferenceEquals(left, null))
            {
                if (object.ReferenceEquals(right, null))
                {
                    return true;
                }

                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return left.Equals(right);
        }

        public static bool operator != (Reference left, Reference right)
        {
            return !(left == right);
        }
    }
}
