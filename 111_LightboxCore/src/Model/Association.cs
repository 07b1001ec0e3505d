/*
 * Record holding a local id, an external id within a reference, group flags, a rules set id and a
 * version. Equality and hashing compare every field except Version, so two instances that differ
 * only in Version are equal and hash alike. The copy constructor, by contrast, copies all fields,
 * Version included.
 */
using System;

namespace LightboxCore.Model
{
    public class Association: IEquatable<Association>
    {
        /// <summary>
        /// Id, ReferenceId and RulesSetId default to -1; the five-argument constructor leaves Id at
        /// -1 and both group flags false.
        /// </summary>
        public int Id { get; set; } = -1;

        public string LocalId { get; set; }
        public bool IsLocalGroup { get; set; }
        public int ReferenceId { get; set; } = -1;
        public string ExternalId { get; set; }
        public bool IsExternalGroup { get; set; }
        public int RulesSetId { get; set; } = -1;
        public int Version { get; set; }

        public Association()
        {
        }

        public Association(string localId, int referenceId, string extId, int rulesSetId, int ver)
        {
            LocalId = localId;
            ReferenceId = referenceId;
            ExternalId = extId;
            RulesSetId = rulesSetId;
            Version = ver;
        }

        public Association(Association other)
        {
            Id = other.Id;
            LocalId = other.LocalId;
            IsLocalGroup = other.IsLocalGroup;
            ReferenceId = other.ReferenceId;
            ExternalId = other.ExternalId;
            IsExternalGroup = other.IsExternalGroup;
            RulesSetId = other.RulesSetId;
            Version = other.Version;
        }

        public override bool Equals(object obj)
        {
            // Any argument that is not an Association becomes null through the as-cast, so Equals
            // returns false.
            return Equals(obj as Association);
        }

        public bool Equals(Association other)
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

            // The exact runtime type check stops a derived instance from equaling a base one,
            // which keeps Equals symmetric.
            if (this.GetType() != other.GetType())
            {
                return false;
            }

            // Strings compare by value with ==, so two null LocalIds or ExternalIds count as
            // equal.
            return (Id == other.Id && 
                LocalId == other.LocalId  &&
                IsLocalGroup == other.IsLocalGroup  &&
                ReferenceId == other.ReferenceId  &&
                ExternalId == other.ExternalId  &&
                IsExternalGroup == other.IsExternalGroup  &&
                RulesSetId == other.RulesSetId);
        }

        public override int GetHashCode()
        {
            // Tuple hash over the same seven fields Equals compares; a field added to one must be
            // added to the other.
            return (Id, LocalId, IsLocalGroup, ReferenceId, ExternalId, IsExternalGroup, RulesSetId).GetHashCode();
        }

        public static bool operator == (Association left, Association right)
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

        public static bool operator != (Association left, Association right)
        {
            return !(left == right);
        }
    }
}
