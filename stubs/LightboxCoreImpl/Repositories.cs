// Stand-in for the repositories of the lightbox core's implementation library (LightboxCoreImpl): the tables
// of references, associations, element groups, rules sets and changes of one project, kept in memory.
// A stored entity gets the next row id (from 0); Remove and Update find the row by id (changes: by
// reference and external id).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LightboxCore.Model;
using LightboxCore.Repository;

namespace LightboxCoreImpl.Repository
{
    public abstract class MemoryRepository<T> : IRepository<T> where T : class
    {
        protected List<T> m_rows = new List<T>();
        private int m_nextId;

        public event EventHandler<RepositoryModifiedEventArgs<T>> EntitiesAdded;
        public event EventHandler<RepositoryModifiedEventArgs<T>> EntitiesRemoved;
        public event EventHandler<RepositoryEntityModifiedArgs<T>> EntitiesModified;

        protected abstract int GetId(T entity);
        protected abstract void SetId(T entity, int id);
        protected abstract T Copy(T entity);
        protected virtual bool SameRow(T a, T b) => GetId(a) == GetId(b);

        public T Add(T entity)
        {
            if (entity == null) return null;
            T stored = Copy(entity);
            SetId(stored, m_nextId++);
            m_rows.Add(stored);
            EntitiesAdded?.Invoke(this, new RepositoryModifiedEventArgs<T>(new List<T> { stored }));
            return stored;
        }

        public void AddRange(IEnumerable<T> entities)
        {
            foreach (T entity in entities.ToList()) Add(entity);
        }

        public bool Remove(T entity)
        {
            T row = entity == null ? null : m_rows.FirstOrDefault(r => SameRow(r, entity));
            if (row == null) return false;
            m_rows.Remove(row);
            EntitiesRemoved?.Invoke(this, new RepositoryModifiedEventArgs<T>(new List<T> { row }));
            return true;
        }

        public void RemoveRange(IEnumerable<T> entities)
        {
            foreach (T entity in entities.ToList()) Remove(entity);
        }

        public bool Update(T entity)
        {
            int index = entity == null ? -1 : m_rows.FindIndex(r => SameRow(r, entity));
            if (index < 0) return false;
            T old = m_rows[index];
            m_rows[index] = Copy(entity);
            EntitiesModified?.Invoke(this, new RepositoryEntityModifiedArgs<T>(old, m_rows[index]));
            return true;
        }

        public IEnumerator<T> GetEnumerator() => m_rows.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Dispose() { }

        internal object Snapshot() => Tuple.Create(m_rows.Select(Copy).ToList(), m_nextId);

        internal void Restore(object snapshot)
        {
            var s = (Tuple<List<T>, int>)snapshot;
            m_rows = s.Item1.Select(Copy).ToList();
            m_nextId = s.Item2;
        }
    }

    public class ReferencesRepository : MemoryRepository<Reference>, IReferencesRepository
    {
        protected override int GetId(Reference e) => e.Id;
        protected override void SetId(Reference e, int id) => e.Id = id;
        protected override Reference Copy(Reference e) => new Reference(e);

        public Reference FindById(int id) => m_rows.FirstOrDefault(r => r.Id == id);

        public int FindReferenceId(string RefProjectId, string RefLineageId) =>
            m_rows.FirstOrDefault(r => r.ProjectId == RefProjectId && r.LineageId == RefLineageId)?.Id ?? -1;

        /// <summary>The local project is the row with empty project and lineage ids; -1 while it is not stored.</summary>
        public int GetLocalReferenceId() => FindReferenceId("", "");
    }

    public class AssociationsRepository : MemoryRepository<Association>, IAssociationsRepository
    {
        protected override int GetId(Association e) => e.Id;
        protected override void SetId(Association e, int id) => e.Id = id;
        protected override Association Copy(Association e) => new Association(e);

        public IEnumerable<Association> FindByLocalId(string localId) => m_rows.Where(a => a.LocalId == localId).ToList();
        public IEnumerable<Association> FindByExternalId(int nReferenceId, string externalId) =>
            m_rows.Where(a => a.ReferenceId == nReferenceId && a.ExternalId == externalId).ToList();
        public IEnumerable<Association> FindByRulesSetId(int nRulesSetId) => m_rows.Where(a => a.RulesSetId == nRulesSetId).ToList();
        public IEnumerable<Association> FindByExternalReferenceId(int nReferenceId) => m_rows.Where(a => a.ReferenceId == nReferenceId).ToList();
    }

    public class ElementsGroupsRepository : MemoryRepository<ElementsGroup>, IElementsGroupsRepository
    {
        protected override int GetId(ElementsGroup e) => e.Id;
        protected override void SetId(ElementsGroup e, int id) => e.Id = id;
        protected override ElementsGroup Copy(ElementsGroup e) => new ElementsGroup(e);

        public ElementsGroup FindByGroupId(int groupId) => m_rows.FirstOrDefault(g => g.Id == groupId);
        public IEnumerable<ElementsGroup> FindByElemIdAndRefId(string elemId, int referenceId) =>
            m_rows.Where(g => g.ReferenceId == referenceId && g.ElementIds != null && g.ElementIds.Contains(elemId)).ToList();
        public ElementsGroup Find(int referenceId, SortedSet<string> elemIds) =>
            m_rows.FirstOrDefault(g => g.ReferenceId == referenceId && g.ElementIds != null && g.ElementIds.SetEquals(elemIds));
    }

    public class RulesSetsRepository : MemoryRepository<RulesSet>, IRulesSetsRepository
    {
        protected override int GetId(RulesSet e) => e.Id;
        protected override void SetId(RulesSet e, int id) => e.Id = id;
        protected override RulesSet Copy(RulesSet e) => new RulesSet(e);

        public RulesSet FindById(int id) => m_rows.FirstOrDefault(r => r.Id == id);
        public int FindRulesSetId(IEnumerable<Guid> rulesCollection) =>
            m_rows.FirstOrDefault(r => r.Rules != null && r.Rules.SequenceEqual(rulesCollection))?.Id ?? -1;
    }

    public class ChangesRepository : MemoryRepository<ChangeInfo>, IChangesRepository
    {
        protected override int GetId(ChangeInfo e) => -1;
        protected override void SetId(ChangeInfo e, int id) { }
        protected override ChangeInfo Copy(ChangeInfo e) => new ChangeInfo(e);
        protected override bool SameRow(ChangeInfo a, ChangeInfo b) => a.ReferenceId == b.ReferenceId && a.ExternalId == b.ExternalId;

        public IEnumerable<ChangeInfo> Find(int nReferenceId) => m_rows.Where(c => c.ReferenceId == nReferenceId).ToList();
        public ChangeInfo Find(int nReferenceId, string strExternalElementId) =>
            m_rows.FirstOrDefault(c => c.ReferenceId == nReferenceId && c.ExternalId == strExternalElementId);
        public bool RemoveByReference(int nReferenceId) => m_rows.RemoveAll(c => c.ReferenceId == nReferenceId) > 0;
    }
}
