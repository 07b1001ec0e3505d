// Stand-in for the unit of work of the lightbox core's implementation library (LightboxCoreImpl.UnitOfWork):
// the repository edits made while it is open are kept by Commit (and the storage is told), and undone by
// Cancel or by disposing it uncommitted.
using System;

namespace LightboxCoreImpl.UnitOfWork
{
    /// <summary>Where a project's repositories are kept between sessions (the host document's storage).</summary>
    public interface IRepositoryStorage
    {
        void Committed(string lightboxProjectId);
    }

    public interface IUnitOfWork : IDisposable
    {
        void Commit();
        void Cancel();
    }

    public class UnitOfWork : IUnitOfWork
    {
        private readonly string m_projectId;
        private readonly IRepositoryStorage m_storage;
        private object[] m_snapshot;

        public UnitOfWork(string lightboxProjectId, IRepositoryStorage storage)
        {
            if (string.IsNullOrWhiteSpace(lightboxProjectId)) throw new ArgumentException("Invalid project name.");
            m_projectId = lightboxProjectId;
            m_storage = storage;
            DataEngine.Register();
            m_snapshot = DataEngine.Instance.Project(m_projectId).Snapshot();
        }

        public void Commit()
        {
            if (m_snapshot == null) return;
            m_snapshot = null;
            m_storage?.Committed(m_projectId);
        }

        public void Cancel()
        {
            if (m_snapshot == null) return;
            DataEngine.Instance.Project(m_projectId).Restore(m_snapshot);
            m_snapshot = null;
        }

        public void Dispose() => Cancel();
    }
}
