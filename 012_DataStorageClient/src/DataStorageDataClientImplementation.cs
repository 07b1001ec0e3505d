/*
 * Forwards each storage operation to an IModelService proxy and returns the service's answer,
 * adding only a few client-side steps: a host check, a retry around model lookup, file copying for
 * downloads, and node registration after creation. Stream transfers, size queries, deletes and
 * save calls go through a routed proxy, resolved from the session token, that passes via the
 * accelerator node when one is configured. Queries, locks and model management go through a
 * buffered proxy straight to a single node, usually the host node resolved from the token. Every
 * proxy factory checks RevitDBService.accessServerSecured() on each call to choose between the
 * secured and unsecured ProxyProvider variants.
 */
using System;
using System.Collections;
using System.ServiceModel;
using System.IO;
using Autodesk.Social.Services.Files.ServiceContracts.Client.Internals;
using System.Collections.Generic;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Message;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Exceptions;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Logging;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Proxy;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Local;
using IModelService = Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Model.IModelService;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.TransactionalSafety;
using DataStorageServices;

namespace DataStorageClient
{
    /// <summary>
    /// Call the Client Service access methods
    /// </summary>
    static class DataStorageDataClientImplementation
    {
        /// <summary>
        /// Uses the routed proxy for the model's host node. It returns true once the service call
        /// returns, so a failed delete can only show up as an exception thrown by that call.
        /// </summary>
        public static bool DeleteFile( ServiceModelSessionToken sessionToken, string strFileToDelete)
        {
            var transProxy = GetRoutedProxy(sessionToken);
            IModelService ms = transProxy.Proxy;

            ms.DeleteFile(sessionToken, strFileToDelete);                        

            return true;            
        }

        /// <summary>
        /// Opens the local file read-only and hands the open stream to the upload message. The
        /// using block keeps the file open until SynchronousUpload has returned, and closes it on
        /// both the false and the true exit.
        /// </summary>
        public static bool UploadFile( ServiceModelSessionToken sessionToken, string strLocalSrcFile, string strServerDestFile )
        {
            using (FileStream Istream = System.IO.File.Open(strLocalSrcFile, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                // Only the file-name part of the server path is sent as ApplicationId. For
                // example, "folder\model.dat" becomes "model.dat", and the model GUID in ScopingId
                // supplies the rest of the scoping.
                string sApplicationFile = Path.GetFileName(strServerDestFile);
                
                SynchronousFileUploadRequestMessage message = new SynchronousFileUploadRequestMessage();
                
                // The upload message stores the token as a ServiceSessionToken, so the model token
                // is cast explicitly.
                message.SessionToken = (Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken.ServiceSessionToken)sessionToken;
                
                message.ApplicationId = sApplicationFile;
                // Scopes the upload by the model's identity GUID rather than by any path, so the
                // same file name under two models stays separate.
                message.ScopingId = sessionToken.ModelIdentity.IdentityGUID.GUID.ToString();
                message.Attributes = new Dictionary<string, object>();
                // ContentLength is taken from the stream before anything is read, so it equals the
                // full local file size.
                message.ContentLength = Istream.Length;
                message.Stream = Istream;

                SynchronousFileUploadResponseMessage result;

                var transProxy = GetRoutedProxy(sessionToken);
                IModelService ms = transProxy.Proxy;

                DataStorageClientUtils.LogMessage("About to upload file: " + sApplicationFile);

                // The service reads the stream during this call; the local file must stay open
                // until it returns.
                result = ms.SynchronousUpload(message);
                
                // if there is FileId in the result, it means the call worked and we can return success
                if (String.IsNullOrEmpty(result.FileId))
                {
                    // An empty or null FileId in the response is the only failure signal checked
                    // here. Returning inside the using block still disposes the file stream.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Downloads over the cached routed proxy; all of the transfer work is in performDownload.
        /// </summary>
        public static bool DownloadFile( ServiceModelSessionToken sessionToken, string strServerSrcFile, string strLocalDestFile, EpisodeGuid creationDate )
        {
            bool retVal = false;
            var transProxy = GetRoutedProxy(sessionToken);
            IModelService ms = transProxy.Proxy;

            retVal = performDownload(ref ms, sessionToken, strServerSrcFile, strLocalDestFile, creationDate);

            return retVal;
        }

        /// <summary>
        /// Same as DownloadFile, but it asks for an uncached proxy (useCache false) and disposes it
        /// as soon as the transfer ends. Any exception, including one from proxy creation, is
        /// logged by message and rethrown with throw; so the original stack trace is kept.
        /// </summary>
        public static bool DownloadFileWithPrivateProxy(ServiceModelSessionToken token, string sourceFile, string targetFile, EpisodeGuid creationDate)
        {
            bool returnValue = false;
            try
            {
                using (var transProxy = GetRoutedProxy(token, false))
                {
                    IModelService ms = transProxy.Proxy;
                    returnValue = performDownload(ref ms, token, sourceFile, targetFile, creationDate);
                }
                return returnValue;
            }
            catch (Exception e)
            {
                DataStorageClientUtils.LogMessage(e.Message);
                throw;
            }
        }

        /// <summary>
        /// Costs two round trips to targetNode: IsHostNode first, then the listing. Both out lists
        /// start as null so they have values on every path. A node that is not a host is logged and
        /// rejected with NodeIsNotHostException before the listing is requested.
        /// </summary>
        public static bool ListSubFoldersAndModels(ServiceSessionToken sessionToken, String targetNode, string relativeFolderPath, out ArrayList subFolderList, out ArrayList modelList )
        {
            subFolderList = null;
            modelList = null;

            if ( !IsHostNode(targetNode) )
            {
                string errorMessage = string.Format("{0} is not a Revit Server Host.", targetNode);
                LogUtils.LogMessage(errorMessage);
                throw new NodeIsNotHostException(errorMessage);
            }

            bool retVal = false;

            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;

            retVal = ms.ListSubFoldersAndModels(sessionToken, relativeFolderPath, out subFolderList, out modelList);

            return retVal;
        }

        /// <summary>
        /// Resolves the host node from the token and queries it directly over a buffered proxy; the
        /// status comes from the service, and the OK value set above is always overwritten.
        /// </summary>
        public static ValidationStatus GetListOfModelDataFilesWithoutLocking(ServiceModelSessionToken sessionToken, out ArrayList modelDataFiles)
        {
            ValidationStatus retVal = ValidationStatus.OK;
            string targetNode = ServerInfo.RevitServerHostNode(sessionToken);
            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;
            retVal = ms.GetListOfModelDataFilesWithoutLocking( sessionToken, out modelDataFiles);

            return retVal;
        }

        /// <summary>
        /// Asks the model's own host node, found from the token, whether the model exists.
        /// </summary>
        public static bool ModelExists(ServiceModelSessionToken sessionToken)
        {
            bool retVal = false;
            string targetNode = ServerInfo.RevitServerHostNode(sessionToken);
            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;

            retVal = ms.ModelExists(sessionToken);
                                        
            return retVal;
		}

        /// <summary>
        /// Checks a model by path on an explicitly chosen node instead of one derived from a model
        /// token.
        /// </summary>
        public static bool ModelExists(ServiceSessionToken sessionToken, String targetNode, string strModelPath)
        {
            bool retVal = false;
            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;

            retVal = ms.ModelExists(sessionToken, strModelPath);

            return retVal;
        }

        /// <summary>
        /// Decides existence by trying to locate the model: a ModelMissingFault is swallowed and
        /// leaves the path empty, and a ProxyGenerationException leads to one retry. Any other
        /// exception propagates to the caller.
        /// </summary>
        public static bool ModelExists(ServiceModelSessionToken sessionToken, String targetNode)
        {
            string existingModelPath = String.Empty;
            int retryCount = 0;
            int maxRetryAttempts = 1;
            // Post-increment trace with maxRetryAttempts 1: the first pass tests 0<=1 and sets the
            // count to 1, and a retry pass tests 1<=1 and sets it to 2. A third test, 2<=1, fails,
            // so there are at most two LocateModel attempts.
            while(retryCount++ <= maxRetryAttempts)
            {
                try
                {
                    existingModelPath = LocateModel(sessionToken, targetNode);
                }
                catch (FaultException<Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ModelMissingFault>)
                {
                }
                catch (Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Exceptions.ProxyGenerationException)
                {
                    //retry only if first attempt has failed
                    if(retryCount <= maxRetryAttempts)
                        System.Threading.Thread.Sleep(1000);
					// After a proxy failure on the first pass the count is 1, so it sleeps 1000 ms
					// before retrying. After a second failure the count is 2, so it skips the
					// sleep and the loop test ends the loop.
					continue;
                }
                // Reached after a successful lookup or a missing-model fault; neither case is
                // retried.
                break;
            }
            // True only when a non-empty path was located. A missing model, or two proxy failures,
            // both give false.
            return !String.IsNullOrEmpty(existingModelPath);
        }

        public static bool FolderExists(ServiceSessionToken sessionToken, String targetNode, string strFolderPath)
        {
            bool retVal = false;

            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;

            retVal = ms.FolderExists(sessionToken, strFolderPath);

            return retVal;
        }

        /// <summary>
        /// The response created here is always replaced by the service result; the host node is
        /// taken from the request's own session token.
        /// </summary>
        public static LatestModelVersionResponseMessage LatestModelVersion(LatestModelVersionRequestMessage latestModelVersionRequest)
        {
            LatestModelVersionResponseMessage retVal = new LatestModelVersionResponseMessage();
            string targetNode = ServerInfo.RevitServerHostNode(latestModelVersionRequest.SessionToken);
            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;

            retVal = ms.LatestModelVersion(latestModelVersionRequest);

            return retVal;
        }

        /// <summary>
        /// Resolves the host node from the token and returns the version number the service reports
        /// for the named stream.
        /// </summary>
        public static VersionNumber LatestStreamVersion(ServiceModelSessionToken sessionToken, string strStreamName)
        {
            VersionNumber retVal = new VersionNumber();
            string targetNode = ServerInfo.RevitServerHostNode(sessionToken);
            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;

            retVal = ms.LatestStreamVersion(sessionToken, strStreamName);

            return retVal;
        }

        /// <summary>
        /// Uses the routed proxy, which may pass via the accelerator, built from the token inside
        /// the request message.
        /// </summary>
        public static GetSizeResponseMessage GetSize(GetSizeRequestMessage getSizeMessage)
        {
            GetSizeResponseMessage retVal;

            var transProxy = GetRoutedProxy(getSizeMessage.SessionToken);
            IModelService ms = transProxy.Proxy;
            retVal = ms.GetSize(getSizeMessage);

            return retVal;
        }
    
        /// <summary>
        /// Validation of the path is done entirely by the service on the given node.
        /// </summary>
        public static Boolean IsValidServerModelPath(ServiceSessionToken sessionToken, String targetNode, string strModelPath)
        {
            bool retVal = false;
            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;
            
            retVal = ms.IsValidServerModelPath(sessionToken, strModelPath);

            return retVal;
        }

        /// <summary>
        /// bUsedForAccess is passed to the service unchanged; this method adds no logic of its own.
        /// </summary>
        public static ModelIdentity IdentifyModel( ServiceSessionToken sessionToken, String targetNode, string modelPath, bool bUsedForAccess )
        {
            ModelIdentity retVal;
            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;

            retVal = ms.IdentifyModel(sessionToken, modelPath, bUsedForAccess);

            return retVal;
        }

        /// <summary>
        /// Pairs the host node name with the path found there, always tagged
        /// ModelLocationType.Standard.
        /// </summary>
        public static ModelLocation LocateModel(ServiceModelSessionToken sessionToken)
        {
            String nodeName = ServerInfo.RevitServerHostNode(sessionToken);
            String modelLocation = LocateModel(sessionToken, nodeName);
            return new ModelLocation(nodeName, modelLocation, ModelLocationType.Standard);
        }

        /// <summary>
        /// Direct buffered call to the given node. ModelExists(token, node) relies on a
        /// ModelMissingFault thrown from here to mean the model is absent.
        /// </summary>
        public static String LocateModel(ServiceModelSessionToken sessionToken, String targetNode)
        {
            String retVal = string.Empty;
      
            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;

            retVal = ms.LocateModel(sessionToken);

            return retVal;
        }

        /// <summary>
        /// Sends the lock request to the model's host node and always passes true as the third
        /// service argument. creationDate is filled in by the service; it is the value the download
        /// and commit methods take back.
        /// </summary>
        public static LockStatus LockData(ServiceModelSessionToken sessionToken, uint lockOptions, ModelVersion localModelVersion, out EpisodeGuid creationDate)
        {
            LockStatus retVal;
            
            string targetNode = ServerInfo.RevitServerHostNode(sessionToken);
            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;

            retVal = ms.LockData(sessionToken, lockOptions, true, localModelVersion, out creationDate);

            return retVal;
        }

        /// <summary>
        /// Sends the same service request as the overload above, to the host node resolved from the
        /// token.
        /// </summary>
        public static LockStatus LockData(ServiceModelSessionToken sessionToken, uint lockOptions, String localServer, ModelVersion localModelVersion, out EpisodeGuid creationDate)
        {
            LockStatus retVal;

            string targetNode = ServerInfo.RevitServerHostNode(sessionToken);
            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;

            retVal = ms.LockData(sessionToken, lockOptions, true, localModelVersion, out creationDate);

            return retVal;
        }

        /// <summary>
        /// Releases the lock through a direct buffered call to the host node and returns the
        /// service's LockStatus.
        /// </summary>
        public static LockStatus UnlockData(ServiceModelSessionToken sessionToken)
        {
            LockStatus retVal;
            string targetNode = ServerInfo.RevitServerHostNode(sessionToken);
            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;

            retVal = ms.UnlockData(sessionToken);

            return retVal;
        }

        /// <summary>
        /// Resolves its target from the token in the same way as the overload above.
        /// </summary>
        public static LockStatus UnlockData(ServiceModelSessionToken sessionToken, string localServer)
        {
            LockStatus retVal;
            string targetNode = ServerInfo.RevitServerHostNode(sessionToken);
            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;

            retVal = ms.UnlockData(sessionToken);

            return retVal;
        }

        /// <summary>
        /// Reports the service's view of the lock; nothing is cached on the client side.
        /// </summary>
        public static bool IsDataLocked(ServiceModelSessionToken sessionToken)
        {
            bool retVal = false;
            string targetNode = ServerInfo.RevitServerHostNode(sessionToken);
            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;

            retVal = ms.IsDataLocked(sessionToken);

            return retVal;
        }

        /// <summary>
        /// The host node comes from the request's session token, not from a separate argument.
        /// </summary>
        public static IsModelLockedByAdminResponseMessage IsModelLockedByAdmin(IsModelLockedByAdminRequestMessage request)
        {
            IsModelLockedByAdminResponseMessage retVal;
            string targetNode = ServerInfo.RevitServerHostNode(request.SessionToken);
            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;

            retVal = ms.IsModelLockedByAdmin(request);

            return retVal;
        }

        /// <summary>
        /// The accelerator lookup passes a null token, so it does not depend on any model. With no
        /// accelerator, or one that names the target itself (for example "NODE1" and "node1",
        /// compared case-insensitively), the check goes straight to the target over a streamed
        /// proxy. Otherwise it is routed through the accelerator.
        /// </summary>
        public static bool IsServiceAlive(ServiceSessionToken sessionToken, String targetNode)
        {
            bool retVal = false;
            string acceleratorNode = ServerInfo.RevitServerAcceleratorNode(null);
            IClientProxy<IModelService> transProxy = null;
            if (String.IsNullOrWhiteSpace(acceleratorNode) || acceleratorNode.Equals(targetNode, StringComparison.CurrentCultureIgnoreCase))             
            {
                transProxy = GetStreamedProxy(targetNode);
            }
            else
            {
                transProxy = GetRoutedProxy(acceleratorNode, targetNode);
            }
            IModelService ms = transProxy.Proxy;
            retVal = ms.IsServiceAlive(sessionToken);
            return retVal;
        }

        /// <summary>
        /// Creates the model on an explicitly chosen node and returns the service's identity.
        /// </summary>
        public static ModelIdentity CreateModel(ServiceSessionToken sessionToken, String targetNode, string modelPath, ProductReleaseVersion productReleaseVersion,
                            DataFormatVersion dataFormatVersion, PermissionsFormatVersion permissionsFormatVersion)
        {
            ModelIdentity retVal;
            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;

            retVal = ms.CreateModel(sessionToken, modelPath, productReleaseVersion, dataFormatVersion, permissionsFormatVersion);

            // Only a valid identity is recorded with its node in the NodeInfoManager singleton; an
            // invalid one is returned to the caller unrecorded.
            if (retVal.isValid())
            {
                NodeInfoManager.Instance.AddNodeInfo(retVal, targetNode);
            }

            return retVal;
        }

        /// <summary>
        /// Applies the given release, data-format and permissions versions through the host node
        /// resolved from the token.
        /// </summary>
        public static bool UpgradeModel(ServiceModelSessionToken sessionToken, ProductReleaseVersion productReleaseVersion,
                                   DataFormatVersion dataFormatVersion, PermissionsFormatVersion permissionsFormatVersion)
        {
            bool retVal = false;
            string targetNode = ServerInfo.RevitServerHostNode(sessionToken);
            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;

            retVal = ms.UpgradeModel(sessionToken, productReleaseVersion, dataFormatVersion, permissionsFormatVersion);

            return retVal;
		}

        /// <summary>
        /// Asks the given node directly; the limit is whatever that node reports.
        /// </summary>
        public static int GetMaxModelPathLength(ServiceSessionToken sessionToken, String targetNode)
        {
            int retVal;
            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;

            retVal = ms.GetMaxModelPathLength(sessionToken);

            return retVal;
        }

        /// <summary>
        /// Packs the version and the first-pass flag into a SaveRequestMessage and sends it over
        /// the routed proxy; the boolean Result field of the response is the return value.
        /// </summary>
        public static bool BeginSave( ServiceModelSessionToken sessionToken, VersionNumber version, bool bFirstPassForCreateNewCentral )
        {
            BeginSaveResponseMessage result;
            SaveRequestMessage message = new SaveRequestMessage();
            message.SessionToken = sessionToken;
            message.Version = version;
            message.FirstPassForCreateNewCentral = bFirstPassForCreateNewCentral;

            var transProxy = GetRoutedProxy(sessionToken);
            IModelService ms = transProxy.Proxy;

            result = ms.BeginSave(message);

            return result.Result;
        }

        /// <summary>
        /// Carries the comment, the latest episode GUID and the creation date in one message over
        /// the routed proxy, and returns the ModelIdentity from the response.
        /// </summary>
        public static ModelIdentity CommitSave( ServiceModelSessionToken sessionToken, VersionNumber version, string comment, EpisodeGuid latestEpisodeGUID, EpisodeGuid creationDate )
        {
            CommitSaveRequestMessage csrMessage = new CommitSaveRequestMessage();
            csrMessage.SessionToken = sessionToken;
            csrMessage.Version = version;
            csrMessage.Comment = comment;
            csrMessage.LatestEpisodeGuid = latestEpisodeGUID;
            csrMessage.CreationDate = creationDate;

            var transProxy = GetRoutedProxy(sessionToken);
            IModelService ms = transProxy.Proxy;
            
            CommitSaveResponseMessage result = ms.CommitSave(csrMessage);

            return result.ModelIdentity;
        }

        /// <summary>
        /// Returns the data format version that the model's host node reports.
        /// </summary>
        public static DataFormatVersion ModelDataFormatVersion(ServiceModelSessionToken sessionToken)
        {
            DataFormatVersion retVal;

            string targetNode = ServerInfo.RevitServerHostNode(sessionToken);
            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;

            retVal = ms.ModelDataFormatVersion(sessionToken);

            return retVal;
        }

        /// <summary>
        /// The default assigned here is always overwritten by the service result; the target is
        /// still the host node from the token.
        /// </summary>
        public static DataFormatVersion ModelDataFormatVersion(ServiceModelSessionToken sessionToken, String localServer)
        {
            DataFormatVersion retVal = DataFormatVersion.DefaultDataFormatVersion;

            string targetNode = ServerInfo.RevitServerHostNode(sessionToken);
            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;

            retVal = ms.ModelDataFormatVersion(sessionToken);

            return retVal;
        }

        /// <summary>
        /// Takes no session token: the node itself answers whether it is a host.
        /// ListSubFoldersAndModels uses this as its guard.
        /// </summary>
        public static Boolean IsHostNode(string targetNode)
        {
            bool retVal = false;
            var transProxy = GetBufferedProxy(targetNode);
            IModelService ms = transProxy.Proxy;

            retVal = ms.IsHostNode();

            return retVal;
        }

        /// <summary>
        /// Requests the file by token, creation date and server path, and copies the returned
        /// stream to targetFile. It returns true on completion; every failure surfaces as an
        /// exception.
        /// </summary>
        private static bool performDownload(ref IModelService proxy, ServiceSessionToken sessionToken, string sourceFile, string targetFile, EpisodeGuid creationDate)
        {
            using (FileDownloadMessageStream response = proxy.DownloadFile(new FileDownloadRequestMessage(sessionToken, creationDate, sourceFile)))
            {
                // A response without a stream is turned into a CommunicationException, so callers
                // never get true for an empty transfer.
                if (response.Stream == null)
                {
                    throw new CommunicationException("Null stream returned");
                }

                // For "C:\cache\m\f.dat" this creates "C:\cache\m", including any missing parents.
                // A bare file name gives an empty directory name, so CreateDirectory is skipped
                // because it would reject an empty path.
                string targetDirectoryName = Path.GetDirectoryName(targetFile);
                if (!String.IsNullOrEmpty(targetDirectoryName))
                {
                    Directory.CreateDirectory(targetDirectoryName);
                }
                
                DateTime time = DateTime.Now;
                // Milliseconds are padded to three digits, so 7 ms is logged as "007".
                DataStorageClientUtils.LogMessage(string.Format("Time: {0}:{1:d3} Beginning to download: {2}", time.ToString("M/d/yyyy HH:mm:ss"), time.Millisecond, sourceFile));
                
                // FileMode.Create truncates an existing target, so a previous copy is fully
                // replaced rather than partly overwritten.
                using (FileStream outputFile = System.IO.File.Open(targetFile, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    // 16 * 1024 = 16384-byte chunks.
                    byte[] buffer = new byte[16 * 1024];
                    int read = 0;
                    do
                    {
                        // A read may return fewer bytes than the buffer holds, so only the first
                        // read bytes are written; a return of 0 marks end of stream and ends the
                        // loop.
                        read = response.Stream.Read(buffer, 0, buffer.Length);
                        if (read > 0)
                        {
                            outputFile.Write(buffer, 0, read);
                        }
                    } while (read > 0);

                }
                // Closes the response stream before the response object itself is disposed at the
                // end of the outer using.
                response.Stream.Close();
            }
            return true;
        }

        /// <summary>
        /// Returns a proxy to the host node of the model, routed via the accelerator node if one is configured
        /// </summary>
        private static IClientProxy<IModelService> GetRoutedProxy(ServiceModelSessionToken serviceModelSessionToken)
        {
            // Caching is enabled by default; DownloadFileWithPrivateProxy is the only caller here
            // that asks for an uncached proxy.
            return GetRoutedProxy(serviceModelSessionToken, true);
        }

        /// <summary>
        /// Both nodes are resolved from the same token. If the accelerator is empty or whitespace,
        /// or names the host itself ignoring case, a direct streamed proxy to the host is returned.
        /// Otherwise the call is routed via the accelerator to the host.
        /// </summary>
        private static IClientProxy<IModelService> GetRoutedProxy(ServiceModelSessionToken serviceModelSessionToken, bool useCache)
        {
            string acceleratorNode = ServerInfo.RevitServerAcceleratorNode(serviceModelSessionToken);
            string hostNode = ServerInfo.RevitServerHostNode(serviceModelSessionToken);

            if(String.IsNullOrWhiteSpace(acceleratorNode) || acceleratorNode.Equals(hostNode, StringComparison.CurrentCultureIgnoreCase) )
            {
                return GetStreamedProxy(hostNode, useCache);
            }
            return GetRoutedProxy(acceleratorNode, hostNode, useCache);
        }

        /// <summary>
        /// This method gets the proxy on which streams can be transferred.
        /// To be used for custom data/model uploads and downloads
        /// </summary>
        /// <param name="targetNode">Revit Server node to get a proxy for</param>
        private static IClientProxy<IModelService> GetStreamedProxy(String targetNode)
        {
            // Uses the cached proxy by default; IsServiceAlive reaches this overload when it talks
            // to the target directly.
            return GetStreamedProxy(targetNode, true);
        }

        /// <summary>
        /// The secured check is made on every call, so a change in the answer of
        /// accessServerSecured affects the next proxy requested. useCache is passed to the provider
        /// unchanged.
        /// </summary>
        private static IClientProxy<IModelService> GetStreamedProxy(String targetNode, bool useCache)
        {
            if (!RevitDBService.accessServerSecured())
            {
                return ProxyProvider.Instance.GetStreamedProxy<IModelService>(targetNode, useCache);
            }

            return ProxyProvider.Instance.GetSecuredStreamedProxy<IModelService>(targetNode, useCache);
        }

        private static IClientProxy<IModelService> GetRoutedProxy(String viaNode, String targetNode)
        {
            // Caching is enabled by default; IsServiceAlive uses this overload when a distinct
            // accelerator exists.
            return GetRoutedProxy(viaNode, targetNode, true);
        }

        /// <summary>
        /// The via node is addressed through ILocalService and the target through IModelService;
        /// whether the pair is secured is decided the same way as for streamed proxies.
        /// </summary>
        private static IClientProxy<IModelService> GetRoutedProxy(String viaNode, String targetNode, bool useCache)
        {
            if (!RevitDBService.accessServerSecured())
            {
                return ProxyProvider.Instance.GetRoutedProxy<ILocalService, IModelService>(viaNode, targetNode, useCache);
            }

            return ProxyProvider.Instance.GetSecuredRoutedProxy<ILocalService, IModelService>(viaNode, targetNode, useCache);
        }

        /// <summary>
        /// This method gets the proxy on which buffered( unstreamed ) content will be transfered
        /// Further this method gets the direct proxy to the targetNode. It does not go via the Accelerator or Admin, if any, configured.
        /// </summary>
        /// <param name="targetNode">Revit Server node to get a proxy for</param>
        private static IClientProxy<IModelService> GetBufferedProxy(String targetNode)
        {
            // Uses the cached proxy by default; every buffered call in this class goes through
            // here.
            return GetBufferedProxy(targetNode, true);
        }
        
        /// <summary>
        /// Chooses the secured or unsecured buffered proxy with the same per-call check used by the
        /// other factories.
        /// </summary>
        private static IClientProxy<IModelService> GetBufferedProxy(String targetNode, bool useCache)
        {
            if (!RevitDBService.accessServerSecured())
            {
                return ProxyProvider.Instance.GetBufferedProxy<IModelService>(targetNode, useCache);
            }

            return ProxyProvider.Instance.GetSecuredBufferedProxy<IModelService>(targetNode, useCache);
        }
    }
}
