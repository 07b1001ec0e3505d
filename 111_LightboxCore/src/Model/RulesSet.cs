/*
 * Numbered list of rule Guids. Equality needs the same Id, and either the same list instance, two
 * null lists, or lists holding equal Guids in the same order. GetHashCode mirrors that by folding
 * the Guids in order, so reordering the rules gives an unequal set and usually a different hash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace LightboxCore.Model
{
    [Serializable]
    public class RulesSet
    {
        public int Id { get; set; } = -1;
        public List<Guid> Rules { get; set; }

        public RulesSet()
        {
        }

        public RulesSet(RulesSet other)
        {
            Id = other.Id;
            // A null Rules list stays null in the copy; otherwise the list is copied, so edits to
            // one list don't reach the other.
            if (other.Rules != null)
                Rules = new List<Guid>(other.Rules);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as RulesSet);
        }

        public bool Equals(RulesSet other)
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

            // A null list equals only another null list, so an empty list and null are unequal
            // here, unlike in ElementsGroup.
            return (Id == other.Id &&
                (Rules == other.Rules || (Rules != null && other.Rules != null && Rules.SequenceEqual(other.Rules))));
        }

        public override int GetHashCode()
        {
            // The list is hashed by its contents in order, matching Equals.
            int hash = Id.GetHashCode();
            // Multiply-by-31-then-add depends on position: with Id 0 and [g1, g2] the result is
            // h(g1)*31 + h(g2). unchecked lets the product wrap instead of throwing in a checked
            // context.
            if (Rules != null)
                foreach (var rule in Rules)
                    hash = unchecked(hash * 31 + rule.GetHashCode());
            return hash;
        }

        public static bool operator == (RulesSet left, RulesSet right)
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

        public static bool operator != (RulesSet left, RulesSet right)
        {
            return !(left == right);
        }
    }
}
