/*
 * Group of element ids under one reference, kept in a sorted set. Equality ignores Id: two groups
 * are equal when their ReferenceId matches and their id sets hold the same strings, with a null
 * set treated like an empty one. GetHashCode combines ReferenceId with each element id by XOR,
 * which does not depend on order and so agrees with that set-based equality.
 */
using System;
using System.Collections.Generic;

namespace LightboxCore.Model
{
    public class ElementsGroup
    {
        public int Id { get; set; } = -1;
        public int ReferenceId { get; set; } = -1;
        public SortedSet<string> ElementIds { get; set; } = new SortedSet<string>();

        public ElementsGroup()
        {
        }

        public ElementsGroup( ElementsGroup other)
        {
            Id = other.Id;
            ReferenceId = other.ReferenceId;
            // Copies the set so the new group can change its ids without touching the source; a
            // source with a null set makes this constructor throw.
            ElementIds = new SortedSet<string>(other.ElementIds);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ElementsGroup);
        }

        public bool Equals(ElementsGroup other)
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

            bool bAreEqual = false;
            if (ReferenceId == other.ReferenceId)
            {
                bAreEqual = true;
                // When both counts are zero, including a null set on either side, the groups are
                // equal without comparing sets.
                if ((ElementCount() != 0) || (other.ElementCount() != 0))
                {
                    // The same set instance short-circuits; otherwise SetEquals compares contents
                    // regardless of order, and a null set on one side gives false.
                    if (ElementIds != other.ElementIds)
                        bAreEqual = (ElementIds != null && other.ElementIds != null && ElementIds.SetEquals(other.ElementIds));
                }
            }

            return bAreEqual;
        }

        public override int GetHashCode()
        {
            int hash_elemids = ReferenceId.GetHashCode();

            if (ElementIds != null)
            {
                foreach (string elemId in ElementIds)
                {
                    // XOR gives the same result for any order of ids; a null or empty set leaves
                    // just the ReferenceId hash, matching how Equals treats them.
                    hash_elemids = hash_elemids ^ elemId.GetHashCode();
                }
            }

            return hash_elemids;
        }

        public static bool operator == (ElementsGroup left, ElementsGroup right)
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

        public static bool operator != (ElementsGroup left, ElementsGroup right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Counts a null set as zero so callers need no null check.
        /// </summary>
        public int ElementCount()
        {
            int count = 0;
            if (ElementIds != null)
            {
                count = ElementIds.Count;
            }
            return count;
        }
    }
}
