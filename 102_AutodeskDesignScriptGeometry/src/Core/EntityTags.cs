/*
 * Stores named tag values for an entity and resolves lookups through a chain of parent entities,
 * so a key missing here is searched for in the parent's tags.
 */
using System.Collections.Generic;

namespace Autodesk.DesignScript.Geometry.Core
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public class EntityTags
    {
        private Dictionary<string, object> Tags = new Dictionary<string, object>();

        public EntityTags(Dictionary<string, object> tags = null, DesignScriptEntity parent = null)
        {
            Tags = tags ?? new Dictionary<string, object>();
            Parent = parent;
        }

        public DesignScriptEntity Parent { get; set; }

        public void AddTag(string tag, object data)
        {
            if (Tags.ContainsKey(tag))
                Tags[tag] = data;
            else
                Tags.Add(tag, data);
        }

        public object LookupTag(string name)
        {
            object tag;
            Tags.TryGetValue(name, out tag);
            // A key mapped to null counts as absent, so it also falls through to the parent; with
            // no parent the result is null.
            if (tag == null)
                tag = Parent?.Tags.LookupTag(name);
            return tag;
        }
    }
}
