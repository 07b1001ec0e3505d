// Stands in for the lightbox DB add-in's client side (Autodesk.LightboxDB.IUIProxy, LightboxClientManager,
// LightboxProxyImpl): the UI that is told when a project's repositories change, the changes status of a
// cloud model link from the changes repository, and the proxy the link server calls when a link gets a
// new version. The cloud's comparison of two versions is not reachable here: a new version brings no
// element changes; it is committed as the link reference's last known version.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autodesk.CoordinationModelDB;
using Autodesk.Revit.DB;
using LightboxCore;
using LightboxCore.Model;
using LightboxCoreImpl.UnitOfWork;

namespace Autodesk.LightboxDB
{
    public interface IUIProxy
    {
        void LighboxReposUpdated(string lbProjectId);
        void ChangesCalculationFinished(Document doc);
    }

    public class LightboxClientManager
    {
        private static readonly LightboxClientManager s_instance = new LightboxClientManager();

        public static LightboxClientManager GetInstance() => s_instance;

        public IUIProxy UIProxy { get; set; }

        /// <summary>The pending changes of the link held by the element; null when it holds no known link.</summary>
        public ChangesStatus GetChangesStatusFromRepo(Document doc, ElementId linkInstanceId)
        {
            ExternalDataInstance edi = ExternalDataInstanceUtils.GetExternalDataInstance(doc, linkInstanceId);
            if (edi == null) return null;
            int refId = Utils.FindLinkReferenceId(doc, edi);
            return refId < 0 ? null : StatusFromRepo(RevitRepoStorageHelper.GetOrCreateLightboxProjectId(doc), refId, null);
        }

        internal static ChangesStatus StatusFromRepo(string proj, int refId, IChangesFilter filter)
        {
            LightboxCore.Model.Reference reference = ReferencesRepoHelper.FindReference(proj, refId);
            if (reference == null) return null;
            var status = new ChangesStatus(refId, reference.LastKnownVersion);
            foreach (ChangeInfo c in Engine.GetChangesRepository(proj)?.Find(refId) ?? Enumerable.Empty<ChangeInfo>())
            {
                if (filter != null && !filter.Passes(c)) continue;
                if (c.ChangeType == ChangeTypeEnum.ElementAdded) status.AddedElements.Add(c.ExternalId);
                else if (c.ChangeType == ChangeTypeEnum.ElementDeleted) status.DeletedElements[c.ExternalId] = c;
                else if (c.ChangeType == ChangeTypeEnum.ElementModified) status.ModifiedElements[c.ExternalId] = c;
            }
            return status;
        }
    }

    public class LightboxProxyImpl : ILightboxProxy
    {
        public static LightboxProxyImpl Instance { get; } = new LightboxProxyImpl();

        private readonly Dictionary<Document, InstanceUpdateData> m_pending = new Dictionary<Document, InstanceUpdateData>();

        public class InstanceUpdateData
        {
            public ElementId InstanceId { get; set; }
            public ExternalDataInstance Data { get; set; }
        }

        public bool CheckForChangesAndCommit(Document doc, ElementId instanceId, ExternalDataInstance edi)
        {
            Queue(doc, instanceId, edi);
            return CommitPendingChangedData(doc) != null;
        }

        public Task CheckForChangesAsync(Document doc, ElementId instId, ExternalDataInstance edi)
        {
            Queue(doc, instId, edi);
            return Task.CompletedTask;
        }

        private void Queue(Document doc, ElementId instanceId, ExternalDataInstance edi)
        {
            lock (m_pending) m_pending[doc] = new InstanceUpdateData { InstanceId = instanceId, Data = edi };
        }

        /// <summary>Commits the new version of the link that is pending for the document; null when none is.</summary>
        public InstanceUpdateData CommitPendingChangedData(Document doc)
        {
            InstanceUpdateData data;
            lock (m_pending)
            {
                if (!m_pending.TryGetValue(doc, out data)) return null;
                m_pending.Remove(doc);
            }
            string proj = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(doc);
            var refs = Engine.GetReferencesRepository(proj);
            int refId = Utils.FindLinkReferenceId(doc, data.Data);
            LightboxCore.Model.Reference reference = refId < 0 ? null : refs.FindById(refId);
            string ver = null;
            data.Data.GetPropertiesInformation()?.TryGetValue(BIM360ExternalDataTypeServer.LinkProperties.Version.ToString(), out ver);
            if (reference != null && int.TryParse(ver, out int version))
            {
                using (var unit = new UnitOfWork(proj, RevitRepoStorageHelper.Instance))
                {
                    refs.Update(new LightboxCore.Model.Reference(reference) { LastKnownVersion = version });
                    unit.Commit();
                }
            }
            LightboxClientManager.GetInstance().UIProxy?.ChangesCalculationFinished(doc);
            return data;
        }
    }
}
