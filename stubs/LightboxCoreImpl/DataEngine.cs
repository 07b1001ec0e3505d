// Stand-in for the data engine of the lightbox core's implementation library (LightboxCoreImpl): the
// ILightboxDataEngine behind LightboxCore.Engine, one set of in-memory repositories per project id.
using System;
using System.Collections.Generic;
using System.Linq;
using LightboxCore.Model;
using LightboxCore.Repository;
using LightboxCore.Services;
using LightboxCoreImpl.Repository;

namespace LightboxCoreImpl
{
    public class DataEngine : ILightboxDataEngine
    {
        public static DataEngine Instance { get; } = new DataEngine();

        private readonly Dictionary<string, ProjectData> m_projects = new Dictionary<string, ProjectData>();

        /// <summary>Makes this engine the one LightboxCore.Engine hands its repositories out of.</summary>
        public static void Register()
        {
            LightboxCore.Engine.LightboxDataEngine = Instance;
        }

        internal ProjectData Project(string projectId)
        {
            lock (m_projects)
            {
                if (!m_projects.TryGetValue(projectId, out ProjectData data))
                {
                    m_projects[projectId] = data = new ProjectData();
                }
                return data;
            }
        }

        public IRepository<T> GetRepository<T>(string strLightboxProjectId)
        {
            return Project(strLightboxProjectId).Repositories.OfType<IRepository<T>>().FirstOrDefault();
        }

        public void CloseProject(string strLightboxProjectId)
        {
            lock (m_projects)
            {
                m_projects.Remove(strLightboxProjectId);
            }
        }
    }

    internal class ProjectData
    {
        internal readonly ReferencesRepository References = new ReferencesRepository();
        internal readonly AssociationsRepository Associations = new AssociationsRepository();
        internal readonly ElementsGroupsRepository Groups = new ElementsGroupsRepository();
        internal readonly RulesSetsRepository RulesSets = new RulesSetsRepository();
        internal readonly ChangesRepository Changes = new ChangesRepository();

        internal IEnumerable<object> Repositories => new object[] { References, Associations, Groups, RulesSets, Changes };

        internal object[] Snapshot() => new[] { References.Snapshot(), Associations.Snapshot(), Groups.Snapshot(), RulesSets.Snapshot(), Changes.Snapshot() };

        internal void Restore(object[] s)
        {
            References.Restore(s[0]); Associations.Restore(s[1]); Groups.Restore(s[2]); RulesSets.Restore(s[3]); Changes.Restore(s[4]);
        }
    }
}
