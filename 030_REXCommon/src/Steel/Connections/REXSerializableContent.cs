/*
 * Serializable base that keeps named content slots in a dictionary, with one primary key that
 * Content reads and writes. The parameterless constructor creates a single slot under the default
 * key. The params constructor makes the first given name primary and adds each distinct name once.
 * The copy constructor duplicates keys and values from another instance.
 */
using System.Collections.Generic;

using REX.API;

namespace REX.Common.Steel.Connections
{
    public abstract class REXSerializableContent : REXSerializableObject
    {
        private Dictionary<string, object> _Content;
        private string firstKey = "default";

        public object Content
        {
            // Every constructor adds the primary key, so this throws KeyNotFoundException only if
            // that key was removed through ContentList.
            get { return _Content[firstKey]; }
            set { _Content[firstKey] = value; }
        }

        public Dictionary<string, object> ContentList
        {
            get { return _Content; }
        }

        public REXSerializableContent()
        {
            _Content = new Dictionary<string, object>();
            _Content.Add(firstKey, null);
        }

        public REXSerializableContent(params string[] list)
        {
            _Content = new Dictionary<string, object>();
            if (list.Length == 0)
            {
                _Content.Add(firstKey, null);
                return;
            }
            // For the names ("a", "b", "a") the primary key is "a", and the dictionary holds a and
            // b, both null; the repeated name is skipped.
            firstKey = list[0];
            for (int i = 0; i < list.Length; i++)
            {
                if (_Content.ContainsKey(list[i]) == false)
                    _Content.Add(list[i], null);
            }
        }


        public REXSerializableContent(REXSerializableContent pattern)
        {
            _Content = new Dictionary<string, object>();
            firstKey = pattern.firstKey;
            foreach (string key in pattern._Content.Keys)
            {
                // Values are copied as references, so a mutable object in a slot is shared with
                // the pattern.
                _Content.Add(key, pattern._Content[key]);
            }
        }
    }
}
