// Part of the replacement for the central-model server: the model service (IModelService) and the
// node's local service (ILocalService), answering from a ModelStore.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Message;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Utils;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Local;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Model;
using Autodesk.RevitServer.Enterprise.Utility;
using Autodesk.Social.Services.Files.ServiceContracts.Client.Internals;

namespace ModelServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
    public partial class ModelService : IModelService, ILocalService
    {
        public const int MaxModelPathLength = 260;

        private readonly ModelStore m_store;

        public ModelService(ModelStore store)
        {
            m_store = store;
        }

        public event Action<string> Called;

        private void Log(string operation, ServiceSessionToken token, string detail)
        {
            Action<string> called = Called;
            if (called != null)
                called(string.Format("{0} [{1}] {2}", operation, token == null ? "" : token.UserName, detail));
        }

        private static FaultException<ModelMissingFault> Missing(string what)
        {
            return new FaultException<ModelMissingFault>(new ModelMissingFault(), "Model does not exist: " + what);
        }

        private string ModelFolder(ServiceModelSessionToken token)
        {
            string folder = token.ModelIdentity == null ? null : m_store.FindModel(token.ModelIdentity.IdentityGUID.GUID);
            if (folder == null)
                throw Missing(token.ModelIdentity == null ? "(no identity)" : token.ModelIdentity.ToString());
            return folder;
        }

        public ModelIdentity IdentifyModel(ServiceSessionToken sessionToken, string modelPath, bool usedForAccess)
        {
            Log("IdentifyModel", sessionToken, modelPath);
            if (!m_store.IsModel(modelPath))
                throw Missing(modelPath);
            return new ModelIdentity(ModelStore.ModelGuid(modelPath));
        }

        public LockStatus LockData(ServiceModelSessionToken sessionToken, uint lockOptions, bool ignoreReservedTeamMemberModelPathConflict, ModelVersion localModelVersion, out EpisodeGuid creationDate)
        {
            Log("LockData", sessionToken, sessionToken.ModelIdentity + " options " + lockOptions);
            ModelFolder(sessionToken);
            creationDate = null;
            if (!m_store.TryLock(sessionToken.ModelIdentity.IdentityGUID.GUID, sessionToken.UserName))
                return LockStatus.Contention;
            creationDate = new EpisodeGuid(sessionToken.ModelIdentity.IdentityGUID.GUID);
            return LockStatus.Success;
        }

        public LockStatus UnlockData(ServiceModelSessionToken sessionToken)
        {
            Log("UnlockData", sessionToken, sessionToken.ModelIdentity.ToString());
            ModelFolder(sessionToken);
            return m_store.Unlock(sessionToken.ModelIdentity.IdentityGUID.GUID, sessionToken.UserName) ? LockStatus.Unlocked : LockStatus.Contention;
        }

        public bool IsDataLocked(ServiceModelSessionToken sessionToken)
        {
            return m_store.LockHolder(sessionToken.ModelIdentity.IdentityGUID.GUID) != null;
        }

        public IsModelLockedByAdminResponseMessage IsModelLockedByAdmin(IsModelLockedByAdminRequestMessage request)
        {
            return new IsModelLockedByAdminResponseMessage();
        }

        public ValidationStatus GetListOfModelDataFilesWithoutLocking(ServiceModelSessionToken sessionToken, out ArrayList modelDataFiles)
        {
            Log("GetListOfModelDataFilesWithoutLocking", sessionToken, sessionToken.ModelIdentity.ToString());
            modelDataFiles = new ArrayList();
            string folder = sessionToken.ModelIdentity == null ? null : m_store.FindModel(sessionToken.ModelIdentity.IdentityGUID.GUID);
            if (folder == null)
                return ValidationStatus.ModelNotExist;
            modelDataFiles.AddRange(m_store.DataFiles(folder));
            return ValidationStatus.Success;
        }

        /// <summary>The source is "&lt;model GUID&gt;\&lt;data file name&gt;".</summary>
        public FileDownloadMessageStream DownloadFile(FileDownloadRequestMessage request)
        {
            Log("DownloadFile", request.SessionToken, request.SourceFile);
            string[] parts = request.SourceFile.Split(new[] { ModelPathUtils.Separator }, 2);
            Guid guid;
            string folder = parts.Length == 2 && Guid.TryParse(parts[0], out guid) ? m_store.FindModel(guid) : null;
            string file = folder == null ? null : Path.Combine(folder, Path.GetFileName(parts[1]));
            if (file == null || !File.Exists(file))
                throw Missing(request.SourceFile);
            return new FileDownloadMessageStream(File.ReadAllBytes(file));
        }

        public bool ModelExists(ServiceModelSessionToken sessionToken)
        {
            return sessionToken.ModelIdentity != null && m_store.FindModel(sessionToken.ModelIdentity.IdentityGUID.GUID) != null;
        }

        public bool ModelExists(ServiceSessionToken sessionToken, string modelPath)
        {
            return m_store.IsModel(modelPath);
        }

        public bool FolderExists(ServiceSessionToken sessionToken, string folderPath)
        {
            return DataStorageUtils.folderExists(sessionToken, folderPath);
        }

        public bool IsValidServerModelPath(ServiceSessionToken sessionToken, string modelPath)
        {
            return !string.IsNullOrWhiteSpace(modelPath) && modelPath.Trim().EndsWith(".rvt", StringComparison.OrdinalIgnoreCase);
        }

        public string LocateModel(ServiceModelSessionToken sessionToken)
        {
            return m_store.RelativePath(ModelFolder(sessionToken));
        }

        public bool IsServiceAlive(ServiceSessionToken sessionToken)
        {
            return true;
        }

        public bool IsServiceAlive()
        {
            return true;
        }

        /// <summary>The replacement is a host node, never an accelerator.</summary>
        public bool IsAcceleratorNode()
        {
            return false;
        }

        public bool IsHostNode()
        {
            return true;
        }

        /// <summary>The plain folders and the models right under a folder of the root.</summary>
        public bool ListSubFoldersAndModels(ServiceSessionToken sessionToken, string relativeFolderPath, out ArrayList subFolderList, out ArrayList modelList)
        {
            subFolderList = new ArrayList();
            modelList = new ArrayList();
            string folder = m_store.FullPath(relativeFolderPath);
            if (!Directory.Exists(folder))
                return false;
            foreach (string dir in Directory.GetDirectories(folder).OrderBy(d => d, StringComparer.Ordinal))
            {
                if (Path.GetFileName(dir) == ModelStore.LocksFolderName)
                    continue;
                if (DataStorageUtils.isModelFolder(dir))
                    modelList.Add(Path.GetFileName(dir));
                else
                    subFolderList.Add(Path.GetFileName(dir));
            }
            return true;
        }

        public int GetMaxModelPathLength(ServiceSessionToken sessionToken)
        {
            return MaxModelPathLength;
        }

        public DataFormatVersion ModelDataFormatVersion(ServiceModelSessionToken sessionToken)
        {
            ModelFolder(sessionToken);
            return DataFormatVersion.Current;
        }
    }
}
