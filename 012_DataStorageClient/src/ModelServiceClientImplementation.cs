/*
 * Wraps calls to a remote IModelService: reading and writing model data resources, gathering
 * server statistics, and updating or reading element and workset permissions. Each public method
 * picks a proxy (buffered, streamed, or routed through an accelerator node), builds a request
 * message, calls the service and, for permission calls, decodes the returned stream with a UTF-16
 * BinaryReader. The access token returned by BeginReadData is passed to ReadData and EndReadData.
 * The token from BeginWriteData is passed to WriteData and then to CommitWriteData or
 * AbortWriteData. Permission calls choose their proxy from an estimated payload size, built from
 * per-record serialized sizes that are cached in two static fields shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using DataStorageClient.Result;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Message;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.ModelAccess;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Proxy;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Local;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;

namespace DataStorageClient
{
    internal static class ModelServiceClientImplementation
    {
        // We don't want to use Stream proxy if we only need to exchange small amount of data,
        // because it will result in doubling the number of network roundtrip.
        // So 640 KB is arbitrarily defined as a safe data buffer size, below which we will use
        // normal BasicHttpBinding.
        public const long safeBufferSize = 655360;

        /// <summary>
        /// Zero means not yet measured; the first call to GetWorksetPermissionRecordSize replaces
        /// it with the serialized length of a default workset permission record, and later calls
        /// reuse that value.
        /// </summary>
        private static long worksetPermissionRecordSize = 0;
        /// <summary>
        /// Same lazy cache as the workset size, filled by GetElementPermissionRecordSize from a
        /// default element permission record.
        /// </summary>
        private static long elementPermissionRecordSize = 0;

        #region Model Data Methods

        /// <summary>
        /// Returns the resource info and metadata pairs the server offers for reading, together
        /// with the access token that ReadData and EndReadData need. The buffered proxy comes from
        /// the cache because useCache defaults to true, and it is not disposed here; in this class
        /// only uncached proxies are disposed by the caller.
        /// </summary>
        public static List<KeyValuePair<ModelDataResourceInfo, ModelDataResourceMetadata>> BeginReadData(ServiceModelSessionToken serviceModelSessionToken, ModelVersion localModelVersion, out ModelDataAccessToken dataAccessToken, out bool bPossibleConflictsExist)
        {
            // The out parameters start as null and false and are then overwritten by the service
            // call's own out arguments.
            dataAccessToken = null;
            bPossibleConflictsExist = false;
            var clientProxy = GetBufferedProxy(serviceModelSessionToken);
            IModelService proxy = clientProxy.Proxy;
            return proxy.BeginReadData(serviceModelSessionToken,localModelVersion, out dataAccessToken, out bPossibleConflictsExist, true);
        }

        /// <summary>
        /// Downloads one resource into strLocalDataFile through the routed proxy, creating the
        /// parent directory first.
        /// </summary>
        public static void ReadData(ServiceModelSessionToken serviceModelSessionToken, ModelDataAccessToken dataAccessToken, ModelDataResourceInfo resourceInfoToRead, string strLocalDataFile)
        {
            // For a bare name such as "data.bin" this yields an empty string, so no directory is
            // created and the file lands in the current working directory.
            string destinationDir = Path.GetDirectoryName(strLocalDataFile);
            if (!string.IsNullOrEmpty(destinationDir))
            {
                Directory.CreateDirectory(destinationDir);
            }

            // FileMode.Create truncates an existing file before anything is received, so a failing
            // service call leaves an empty or partly written file behind.
            using (var localStream = new FileStream(strLocalDataFile, FileMode.Create, FileAccess.Write))
            {
                ReadDataRequestMessage readDataRequestMessage = new ReadDataRequestMessage
                {
                    SessionToken = serviceModelSessionToken,
                    DataAccessToken = dataAccessToken,
                    ResourceInfoToRead = resourceInfoToRead
                };

                // Goes through the accelerator node when one is configured and differs from the
                // host, otherwise straight to the host with a streamed proxy.
                var clientProxy = GetRoutedProxy(serviceModelSessionToken);
                IModelService proxy = clientProxy.Proxy;
                // The whole response stream is copied before the response message is disposed,
                // because disposing it would end access to that stream.
                using (ReadDataResponseMessage responseMessage = proxy.ReadData(readDataRequestMessage))
                {
                    responseMessage.Stream.CopyTo(localStream);
                }

                localStream.Close();
            }
        }

        /// <summary>
        /// Releases the read access token obtained from BeginReadData, using the same
        /// buffered-proxy path that BeginReadData uses.
        /// </summary>
        public static void EndReadData(ServiceModelSessionToken serviceModelSessionToken, ModelDataAccessToken dataAccessToken)
        {
            var clientProxy = GetBufferedProxy(serviceModelSessionToken);
            IModelService proxy = clientProxy.Proxy;
            proxy.EndReadData(serviceModelSessionToken, dataAccessToken);
        }

        /// <summary>
        /// Opens a write session on the host through the routed proxy; the returned token is the
        /// one WriteData, CommitWriteData and AbortWriteData expect.
        /// </summary>
        public static ModelDataAccessToken BeginWriteData(ServiceModelSessionToken serviceModelSessionToken, ModelVersion localModelVersion)
        {
            var clientProxy = GetRoutedProxy(serviceModelSessionToken);
            IModelService proxy = clientProxy.Proxy;
            return proxy.BeginWriteData(serviceModelSessionToken, localModelVersion);
        }

        /// <summary>
        /// Uploads one resource under the write token; the local file is read in full and sent as
        /// the request stream with its length as ContentLength.
        /// </summary>
        public static void WriteData(ServiceModelSessionToken serviceModelSessionToken, ModelDataAccessToken dataAccessToken,
                                     ModelDataResourceId resourceIdToWrite, ModelDataResourceWriteAction modelDataResourceWriteAction,
                                     string strLocalDataFile, string modelDataResourceFileName)
        {
            // A Delete action never touches the local file and sends an empty MemoryStream, so
            // ContentLength is 0. Any other action opens the file read-only, and a missing file
            // throws before the service is called.
            using (Stream stream = modelDataResourceWriteAction != ModelDataResourceWriteAction.Delete ? File.Open(strLocalDataFile, FileMode.Open, FileAccess.Read) : new MemoryStream())
            {
                WriteDataRequestMessage writeDataRequestMessage = new WriteDataRequestMessage
                {
                    SessionToken = serviceModelSessionToken,
                    DataAccessToken = dataAccessToken,
                    ResourceIdToWrite = resourceIdToWrite,
                    ResourceWriteAction = modelDataResourceWriteAction,
                    ModelDataResourceFileName = modelDataResourceFileName,
                    Stream = stream,
                    ContentLength = stream.Length
                };

                WriteDataResponseMessage writeDataResponseMessage = null;
                var clientProxy = GetRoutedProxy(serviceModelSessionToken);
                IModelService proxy = clientProxy.Proxy;

                writeDataResponseMessage = proxy.WriteData(writeDataRequestMessage);
                stream.Close();

            }
        }

        /// <summary>
        /// Asks the server to abandon the writes made under the given token, through the routed
        /// proxy like the other write calls.
        /// </summary>
        public static void AbortWriteData(ServiceModelSessionToken serviceModelSessionToken, ModelDataAccessToken dataAccessToken)
        {
            var clientProxy = GetRoutedProxy(serviceModelSessionToken);
            AbortWriteDataRequestMessage abortWriteDataRequest = new AbortWriteDataRequestMessage()
            {
                SessionToken = serviceModelSessionToken,
                DataAccessToken = dataAccessToken,
            };

            IModelService proxy = clientProxy.Proxy;
            proxy.AbortWriteData(abortWriteDataRequest);
        }

        /// <summary>
        /// Finishes a write session by sending the new local model version and a comment. It
        /// returns the ModelIdentity from the response, so a failing commit surfaces as an
        /// exception from the proxy call rather than a null result.
        /// </summary>
        public static ModelIdentity CommitWriteData(ServiceModelSessionToken serviceModelSessionToken, ModelDataAccessToken dataAccessToken, ModelVersion newModelVersion, string strComment)
        {
            var clientProxy = GetRoutedProxy(serviceModelSessionToken);
            CommitWriteDataRequestMessage commitWriteDataRequest = new CommitWriteDataRequestMessage()
            {
                SessionToken = serviceModelSessionToken,
                DataAccessToken = dataAccessToken,
                LocalNewModelVersion = newModelVersion,
                Comment = strComment
            };

            IModelService proxy = clientProxy.Proxy;
            CommitWriteDataResponseMessage commitWriteDataResponse = proxy.CommitWriteData(commitWriteDataRequest);

            return commitWriteDataResponse.ModelIdentity;
        }

        #endregion // Model Data Methods

        #region Server Statistics

        /// <summary>
        /// Uses an uncached buffered proxy that the using block disposes on return. The session
        /// token only selects the host node and is not part of the request message.
        /// </summary>
        public static ServerStatisticsResponseMessage GatherServerStatistics(ServiceModelSessionToken serviceModelSessionToken, bool forceCollection, bool clearLog)
        {
            using (var clientProxy = GetBufferedProxy(serviceModelSessionToken, false))
            {
                ServerStatisticsRequestMessage serverStatisticsRequest = new ServerStatisticsRequestMessage()
                {
                    ForceCollection = forceCollection,
                    ClearLog = clearLog
                };

                IModelService proxy = clientProxy.Proxy;
                return proxy.GatherServerStatistics(serverStatisticsRequest);
            }
        }
        #endregion // Server Statistics

        #region Permission Update Methods

        /// <summary>
        /// Relinquishes workset and element permissions. The proxy is chosen from a size estimate
        /// evaluated before GetPermissionProxy runs, so a null relinquishPermissionsData throws
        /// from the estimate before the null checks there.
        /// </summary>
        public static PermissionsUpdateData RelinquishPermissions(ServiceModelSessionToken serviceModelSessionToken, ModelVersion localModelVersion,
                                                                  PermissionsTransactionId basePermTransactionId,
                                                                  RelinquishPermissionsOperationData relinquishPermissionsData)
        {
            var clientProxy = GetPermissionProxy(serviceModelSessionToken, basePermTransactionId, EstimateRelinquishPermissionDataSize(relinquishPermissionsData));

            IModelService proxy = clientProxy.Proxy;
            RelinquishPermissionsRequestMessage relinquishPermissionsRequest = new RelinquishPermissionsRequestMessage()
            {
                SessionToken = serviceModelSessionToken,
                LocalModelVersion = localModelVersion,
                BasePermTransactionId = basePermTransactionId,
                RelinquishPermissionsData = relinquishPermissionsData
            };

            PermissionsUpdateData permissionsUpdateData = new PermissionsUpdateData();
            using (PermissionsUpdatesResponseMessage permissionsUpdatesResponse = proxy.RelinquishPermissions(relinquishPermissionsRequest))
            {
                // Strings in the response are decoded as UTF-16 (Encoding.Unicode), the same
                // encoding checkoutElements uses when writing its request stream.
                using (BinaryReader br = new BinaryReader(permissionsUpdatesResponse.PermissionsUpdatesData, Encoding.Unicode))
                {
                    // Deserializes into the freshly created object, which is returned even if the
                    // stream held no updates.
                    permissionsUpdateData.deserialize(br);
                    br.Close();
                    permissionsUpdatesResponse.PermissionsUpdatesData.Close();
                }
            }

            return permissionsUpdateData;
        }

        /// <summary>
        /// Same request, response and decoding pattern as RelinquishPermissions. The estimate
        /// counts workset records for both the checkout and relinquish lists, plus element records
        /// for the permissions to keep.
        /// </summary>
        public static PermissionsWorksetsUpdateData CheckoutAndRelinquishWorksets(ServiceModelSessionToken serviceModelSessionToken, ModelVersion localModelVersion,
                                                                                  PermissionsTransactionId basePermTransactionId,
                                                                                  CheckoutAndRelinquishWorksetsData worksetsData)
        {
            var clientProxy = GetPermissionProxy(serviceModelSessionToken, basePermTransactionId, EstimateCheckoutAndRelinquishWorksetsDataSize(worksetsData));

            IModelService proxy = clientProxy.Proxy;
            CheckoutAndRelinquishWorksetsRequestMessage checkoutAndRelinquishWorksetsRequest = new CheckoutAndRelinquishWorksetsRequestMessage()
            {
                SessionToken = serviceModelSessionToken,
                LocalModelVersion = localModelVersion,
                BasePermTransactionId = basePermTransactionId,
                WorksetsData = worksetsData
            };

            PermissionsWorksetsUpdateData permissionsUpdateData = new PermissionsWorksetsUpdateData();
            using (var permissionsUpdatesResponse = proxy.CheckoutAndRelinquishWorksets(checkoutAndRelinquishWorksetsRequest))
            {
                using (BinaryReader br = new BinaryReader(permissionsUpdatesResponse.PermissionsWorksetsUpdateData, Encoding.Unicode))
                {
                    permissionsUpdateData.deserialize(br);
                    br.Close();
                    permissionsUpdatesResponse.PermissionsWorksetsUpdateData.Close();
                }
            }
            return permissionsUpdateData;
        }

        /// <summary>
        /// Grants, denies or retracts editing requests. Only ElemCountToGrant feeds the size
        /// estimate, so denied or retracted requests never push the call onto the streamed proxy by
        /// themselves.
        /// </summary>
        public static PermissionsRequestsUpdateData GrantDenyRetractEditingRequests(ServiceModelSessionToken serviceModelSessionToken, ModelVersion localModelVersion,
                                                                                    PermissionsTransactionId basePermTransactionId,
                                                                                    EditingRequestsData requestsData)
        {
            var clientProxy = GetPermissionProxy(serviceModelSessionToken, basePermTransactionId, EstimateGrantDenyRetractEditingRequestsDataSize(requestsData));

            IModelService proxy = clientProxy.Proxy;
            GrantDenyRetractEditingRequestsRequestMessage grantDenyRetractRequest = new GrantDenyRetractEditingRequestsRequestMessage()
            {
                SessionToken = serviceModelSessionToken,
                LocalModelVersion = localModelVersion,
                BasePermTransactionId = basePermTransactionId,
                RequestsData = requestsData
            };

            PermissionsRequestsUpdateData permissionsUpdateData = new PermissionsRequestsUpdateData();
            using (var permissionsUpdatesResponse = proxy.GrantDenyRetractEditingRequests(grantDenyRetractRequest))
            {
                using (BinaryReader br = new BinaryReader(permissionsUpdatesResponse.PermissionsRequestsUpdateData, Encoding.Unicode))
                {
                    permissionsUpdateData.deserialize(br);
                    br.Close();
                    permissionsUpdatesResponse.PermissionsRequestsUpdateData.Close();
                }
            }

            return permissionsUpdateData;
        }

        /// <summary>
        /// Fetches all permission updates since localTransId, with the caller choosing streamed
        /// versus buffered and cached versus fresh proxy. Both choices end in the same
        /// readAllPermissionsUpdates_Stream service operation.
        /// </summary>
        public static ReadAllPermissionsUpdatesResult readAllPermissionsUpdates(ServiceModelSessionToken serviceModelSessionToken,
                                                                                PermissionsTransactionId localTransId,
                                                                                ModelVersion localModelVersion,
                                                                                bool useStreamProxy,
                                                                                bool useCacheProxy)
        {
            var request = new ReadAllPermissionsUpdatesRequestMessage()
            {
                SessionToken = serviceModelSessionToken,
                LocalTransId = localTransId,
                LocalModelVersion = localModelVersion
            };

            IClientProxy<IModelService> clientProxy = null;
            if (useStreamProxy)
            {
                clientProxy = GetStreamedProxy(serviceModelSessionToken, useCacheProxy);
            }
            else
            {
                clientProxy = GetBufferedProxy(serviceModelSessionToken, useCacheProxy);
            }

            // Cached proxies are returned without disposal, so they stay usable for later calls;
            // only an uncached proxy is wrapped in using below.
            if (useCacheProxy)
            {
                return ReadAllPermissionUpdatesFromServer(clientProxy.Proxy, request);
            }

            using (clientProxy)
            {
                return ReadAllPermissionUpdatesFromServer(clientProxy.Proxy, request);
            }
        }

        #endregion //Permission Update Methods

        #region Batch Checkout Elements

        /// <summary>
        /// Checks out a batch of elements and returns the server's Checkedout flag.
        /// permissionsUpdateData is set to the decoded update data whenever the call returns
        /// normally, and stays null if the service call throws.
        /// </summary>
        public static bool checkoutElements(ServiceModelSessionToken serviceModelSessionToken,
                                      PermissionsTransactionId basePermTransactionId,
                                      List<KingElementSnapshot> toCheckoutElements, bool bPreCheckout, bool bPlaceRequest, ModelVersion localModelVersion,
                                      out PermissionsElementCheckoutUpdateData permissionsUpdateData)
        {
            permissionsUpdateData = null;
            int checkOutElementCount = toCheckoutElements.Count;
            // The estimate is element count times element record size. For example, with a record
            // size of 500 bytes, 1311 elements give 655500, which exceeds safeBufferSize and
            // selects the streamed proxy. An empty list gives 0 and an empty request stream.
            var clientProxy = GetPermissionProxy(serviceModelSessionToken, basePermTransactionId, checkOutElementCount * GetElementPermissionRecordSize());

            IModelService proxy = clientProxy.Proxy;

            using (MemoryStream toCheckoutElementsData = new MemoryStream())
            {
                // leaveOpen is true, so closing the writer flushes it without closing the
                // MemoryStream that the request still has to carry.
                using (BinaryWriter bw = new BinaryWriter(toCheckoutElementsData, Encoding.Unicode, true))
                {
                    foreach (KingElementSnapshot snapshot in toCheckoutElements)
                    {
                        snapshot.serialize(bw);
                    }
                    bw.Close();
                }
                // The stream position sits at its end after writing; rewinding is needed so the
                // proxy sends the serialized snapshots from the first byte.
                toCheckoutElementsData.Seek(0, System.IO.SeekOrigin.Begin);

                CheckoutElementsRequestMessage checkoutElementsRequest = new CheckoutElementsRequestMessage()
                {
                    SessionToken = serviceModelSessionToken,
                    BasePermTransactionId = basePermTransactionId,
                    ToCheckoutElementsData = toCheckoutElementsData,
                    PreCheckout = bPreCheckout,
                    PlaceRequest = bPlaceRequest,

                    // The associated model version is used by the checkout service to ensure the check-out is consistent with the model
                    LocalModelVersion = localModelVersion
                };

                bool bCheckoutResult = false;
                using (CheckoutElementsResponseMessage checkoutElementsResponse = proxy.checkoutElements(checkoutElementsRequest))
                {
                    permissionsUpdateData = new PermissionsElementCheckoutUpdateData();
                    using (BinaryReader br = new BinaryReader(checkoutElementsResponse.PermissionsUpdatesData, Encoding.Unicode))
                    {
                        permissionsUpdateData.deserialize(br);
                        br.Close();
                        checkoutElementsResponse.PermissionsUpdatesData.Close();
                    }

                    bCheckoutResult = checkoutElementsResponse.Checkedout;
                }
                return bCheckoutResult;
            }
        }

        #endregion // Batch Check-Out Elements

        #region Core Elements

        /// <summary>
        /// If no accelerator node is set, or it names the host itself (compared case-insensitively
        /// under the current culture), it returns a direct streamed proxy to the host. Otherwise it
        /// returns a proxy that reaches the host via the accelerator.
        /// </summary>
        private static Autodesk.RevitServer.Enterprise.Common.ClientServer.Proxy.IClientProxy<IModelService> GetRoutedProxy(ServiceModelSessionToken serviceModelSessionToken, bool useCache = true)
        {
            string viaNode = ServerInfo.RevitServerAcceleratorNode(serviceModelSessionToken);
            string targetNode = ServerInfo.RevitServerHostNode(serviceModelSessionToken);
            if (string.IsNullOrWhiteSpace(viaNode)
                || viaNode.Equals(targetNode, StringComparison.CurrentCultureIgnoreCase))
            {
                return GetStreamedProxy(serviceModelSessionToken, useCache);
            }
            return GetRoutedProxy(viaNode, targetNode, useCache);
        }

        /// <summary>
        /// Streamed proxy to the session's host node, using the secured variant whenever
        /// RevitDBService.accessServerSecured() returns true.
        /// </summary>
        private static Autodesk.RevitServer.Enterprise.Common.ClientServer.Proxy.IClientProxy<IModelService> GetStreamedProxy(ServiceModelSessionToken serviceModelSessionToken, bool useCache = true)
        {
            string targetNode = ServerInfo.RevitServerHostNode(serviceModelSessionToken);
            return DataStorageServices.RevitDBService.accessServerSecured() ? 
                ProxyProvider.Instance.GetSecuredStreamedProxy<IModelService>(targetNode, useCache) :
                ProxyProvider.Instance.GetStreamedProxy<IModelService>(targetNode, useCache);
        }

        /// <summary>
        /// Buffered proxy to the session's host node, with the same secured or plain choice as
        /// GetStreamedProxy.
        /// </summary>
        private static IClientProxy<IModelService> GetBufferedProxy(ServiceModelSessionToken serviceModelSessionToken, bool useCache = true)
        {
            string targetNode = ServerInfo.RevitServerHostNode(serviceModelSessionToken);
            return DataStorageServices.RevitDBService.accessServerSecured() ? 
                ProxyProvider.Instance.GetSecuredBufferedProxy<IModelService>(targetNode, useCache) :
                ProxyProvider.Instance.GetBufferedProxy<IModelService>(targetNode, useCache);
        }

        /// <summary>
        /// Builds a proxy that talks to ILocalService on viaNode in order to reach IModelService on
        /// targetNode, with the secured or plain choice made the same way as the other factories.
        /// </summary>
        private static Autodesk.RevitServer.Enterprise.Common.ClientServer.Proxy.IClientProxy<IModelService> GetRoutedProxy(string viaNode, string targetNode, bool useCache = true)
        {
            return DataStorageServices.RevitDBService.accessServerSecured() ?
                ProxyProvider.Instance.GetSecuredRoutedProxy<ILocalService, IModelService>(viaNode, targetNode, useCache) :
                ProxyProvider.Instance.GetRoutedProxy<ILocalService, IModelService>(viaNode, targetNode, useCache);
            
        }

        /// <summary>
        /// Runs the streamed read and wraps its result. A response with no update data yields a
        /// null PermissionsUpdates, but LatestTransId is still copied from the response.
        /// </summary>
        private static DataStorageClient.Result.ReadAllPermissionsUpdatesResult ReadAllPermissionUpdatesFromServer(IModelService proxy, ReadAllPermissionsUpdatesRequestMessage requestMessage)
        {
            using (var permissionsUpdatesResponseMessage = proxy.readAllPermissionsUpdates_Stream(requestMessage))
            {
                PermissionsUpdatesExt permissionsUpdateData = null;
                if (permissionsUpdatesResponseMessage.PermissionsUpdatesData != null)
                {
                    permissionsUpdateData = new PermissionsUpdatesExt();
                    using (BinaryReader br = new BinaryReader(permissionsUpdatesResponseMessage.PermissionsUpdatesData, Encoding.Unicode))
                    {
                        permissionsUpdateData.deserialize(br);
                        br.Close();
                        permissionsUpdatesResponseMessage.PermissionsUpdatesData.Close();
                    }
                }

                return new Result.ReadAllPermissionsUpdatesResult()
                {
                    PermissionsUpdates = permissionsUpdateData,
                    LatestTransId = permissionsUpdatesResponseMessage.LatestTransId
                };
            }
        }

        /// <summary>
        /// Picks the proxy for permission calls in a fixed order. First the null checks, which
        /// throw ArgumentNullException. Next, an unusable local transaction id forces the streamed
        /// proxy whatever the size. Then an estimate over safeBufferSize also forces the streamed
        /// proxy. Only otherwise does it return the buffered proxy.
        /// </summary>
        private static Autodesk.RevitServer.Enterprise.Common.ClientServer.Proxy.IClientProxy<IModelService> GetPermissionProxy(ServiceModelSessionToken serviceModelSessionToken, PermissionsTransactionId permTransactionId,
                                                                                                                                 long estimateDataSize, bool useCache = true)
        {
            if (serviceModelSessionToken == null)
            {
                throw new ArgumentNullException("serviceModelSessionToken");
            }
            if (permTransactionId == null)
            {
                throw new ArgumentNullException("permTransactionId");
            }

            // A missing identity, a missing transaction id, or one whose isValid() is false all
            // count as an invalid local permissions cache.
            if (permTransactionId.PermssionsIdentity == null || permTransactionId.TransactionId == null || !permTransactionId.TransactionId.isValid())
            {
                DataStorageClientUtils.LogMessage("Using streamed proxy instead of buffered because of invalid local permissions cache.");
                return GetStreamedProxy(serviceModelSessionToken, useCache);
            }

            if (estimateDataSize > safeBufferSize)
            {
                DataStorageClientUtils.LogMessage(String.Format("Using streamed proxy instead of buffered because of large amount of permissions: {0}", estimateDataSize));
                return GetStreamedProxy(serviceModelSessionToken, useCache);
            }

            return GetBufferedProxy(serviceModelSessionToken, useCache);
        }

        /// <summary>
        /// Workset records are counted once per workset to relinquish, and element records once per
        /// element to relinquish and once per element whose permissions are kept. For example, 2
        /// worksets, 3 elements to relinquish and 1 to keep give 2 × workset size + 4 × element
        /// size.
        /// </summary>
        private static long EstimateRelinquishPermissionDataSize(RelinquishPermissionsOperationData relinquishPermissionsData)
        {
            return GetWorksetPermissionRecordSize() * relinquishPermissionsData.WorksetsToRelinquishCount +
                        GetElementPermissionRecordSize() * (relinquishPermissionsData.ElementsToRelinquishCount + relinquishPermissionsData.ElementsToKeepPermissions.Count);
        }

        /// <summary>
        /// The checkout and relinquish workset lists are added together before multiplying. For
        /// example, 1 checkout, 2 relinquishes and 5 kept elements give 3 × workset size + 5 ×
        /// element size.
        /// </summary>
        private static long EstimateCheckoutAndRelinquishWorksetsDataSize(CheckoutAndRelinquishWorksetsData checkoutAndRelinquishWorksetsData)
        {
            return GetWorksetPermissionRecordSize() * (checkoutAndRelinquishWorksetsData.WorksetsToCheckout.Count + checkoutAndRelinquishWorksetsData.WorksetsToRelinquish.Count) +
                        GetElementPermissionRecordSize() * checkoutAndRelinquishWorksetsData.ElementsToKeepPermissions.Count;
        }

        /// <summary>
        /// For example, 100 elements to grant give 100 × element record size, and zero grants give
        /// 0, which leaves the buffered proxy in place when the transaction id is valid.
        /// </summary>
        private static long EstimateGrantDenyRetractEditingRequestsDataSize(EditingRequestsData editingRequestsData)
        {
            return GetElementPermissionRecordSize() * editingRequestsData.ElemCountToGrant;
        }


        /// <summary>
        /// Measures once and reuses the cached value afterwards; the record uses
        /// WorksetPermissionId.Invalid with default info, so the size reflects an empty workset
        /// record.
        /// </summary>
        private static long GetWorksetPermissionRecordSize()
        {
            if (worksetPermissionRecordSize == 0)
            {
                PermissionRecord permissionRecord = new PermissionRecord(WorksetPermissionId.Invalid, new WorksetPermissionInfo());
                worksetPermissionRecordSize = GetSerializedSize(permissionRecord);
            }
            return worksetPermissionRecordSize;
        }

        /// <summary>
        /// Same lazy measurement as for worksets, using a default element id and default extended
        /// info.
        /// </summary>
        private static long GetElementPermissionRecordSize()
        {
            if (elementPermissionRecordSize == 0)
            {
                PermissionRecord permissionRecord = new PermissionRecord(new ElementPermissionId(), new ElementPermissionInfoExt());
                elementPermissionRecordSize = GetSerializedSize(permissionRecord);
            }
            return elementPermissionRecordSize;
        }

        /// <summary>
        /// Returns the byte length of the XML that DataContractSerializer writes for the record.
        /// The estimate is therefore in that encoding's terms, not in the binary format used for
        /// the response streams.
        /// </summary>
        private static long GetSerializedSize(PermissionRecord permissionRecord)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                DataContractSerializer ser = new DataContractSerializer(typeof(PermissionRecord));
                ser.WriteObject(stream, permissionRecord);

                return stream.Length;
            }
        }

        #endregion //Core Elements
    }
}
