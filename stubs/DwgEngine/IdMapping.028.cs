// Stands in for the DWG engine's id mapping (source id to cloned id pairs) filled by deep clone and
// wblock operations, as the steel connections part (028) reads it.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class IdMapping : IEnumerable<IdPair>
    {
        private readonly Dictionary<ObjectId, IdPair> m_pairs = new Dictionary<ObjectId, IdPair>();
        public void Add(IdPair pair) => m_pairs[pair.Key] = pair;
        public bool Contains(ObjectId key) => key != null && m_pairs.ContainsKey(key);
        public IdPair this[ObjectId key] => m_pairs[key];
        public IEnumerator<IdPair> GetEnumerator() => m_pairs.Values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class IdPair
    {
        public IdPair() { }
        public IdPair(ObjectId key, ObjectId value, bool isCloned) { Key = key; Value = value; IsCloned = isCloned; }
        public ObjectId Key { get; set; }
        public ObjectId Value { get; set; }
        public bool IsCloned { get; set; }
    }
}
