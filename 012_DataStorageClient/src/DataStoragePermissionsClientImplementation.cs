/*
 * Client-side wrappers that send a Revit Server model's permission data to the model service on a
 * host node: locks, the user table, element and workset permission records, editing requests and
 * incremental updates. Most public methods find that node from the session token with
 * ServerInfo.RevitServerHostNode, then pick a proxy kind: buffered, streamed, long-running
 * buffered or fast. Each helper swaps in its secured variant when
 * RevitDBService.accessServerSecured() is true. Writes send either the objects themselves or
 * CompressionUtil byte arrays to the matching _Data operation, as DataStorageClientOptions decides
 * from a size or count. The full element permission set moves as a serialized record stream,
 * optionally gzipped, or through a temp file on the server.
 */
using System;
using System.Collections.Generic;
using RSEnterpriseClientRevitService;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Message;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.User;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Error;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Server;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Command;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Central;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Report;
using System.IO.Compression;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Local;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.ModelSet;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Common;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Server;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Central;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Proxy;

using System.Management;

using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Utils;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Log;
using DataStorageServices;
using Autodesk.RevitServer.Social;
using System.Security.Principal;
using System.IO;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Migration;

namespace DataStorageClient
{
  internal static class DataStoragePermissionsClientImplementation
  {
    ///////////////////////
    // revit dataserver service
    #region "revit data server service"
    ///////////////////////////////////////////////////////////////////////
    // permissions modification API
    ///////////////////////////////////////////////////////////////////////
    public static LockStatus lockPermissions(ServiceModelSessionToken sessionToken, bool bReadOnly, ModelVersion localModelVersion, out uint lockTally)
    {
      // The service call below assigns lockTally again; this only gives the out value a defined
      // starting value.
      lockTally = 0;
      LockStatus retStatus;
      string targetNode = ServerInfo.RevitServerHostNode(sessionToken);

      // The default useCache of true is used and the proxy is not disposed here, unlike the
      // uncached proxies in IsServiceAlive and readAllPermissionsUpdates.
      IClientProxy<IModelService> proxy = GetBufferedProxy(targetNode);

      IModelService ser = proxy.Proxy;
  
      // The LockStatus from the service is returned unchanged; bReadOnly and localModelVersion are
      // passed through without checks.
      retStatus = ser.lockPermissions(sessionToken, bReadOnly, localModelVersion, out lockTally);

      return retStatus;
    }

    public static LockStatus unlockPermissions(ServiceModelSessionToken sessionToken)
    {
      LockStatus retStatus;
      string targetNode = ServerInfo.RevitServerHostNode(sessionToken);

      IClientProxy<IModelService> proxy = GetBufferedProxy(targetNode);

      IModelService ser = proxy.Proxy;
     
      // Releases the locks through the same buffered proxy kind that lockPermissions uses.
      retStatus = ser.unlockPermissions(sessionToken);

      return retStatus;
    }

    public static void commitPermissions(ServiceModelSessionToken sessionToken)
    {
      string targetNode = ServerInfo.RevitServerHostNode(sessionToken);

      IClientProxy<IModelService> proxy = GetBufferedProxy(targetNode);

      IModelService ser = proxy.Proxy;
      // Nothing is returned; a failing call surfaces only as an exception from the proxy.
      ser.CommitPermissions(sessionToken);
    }
    #endregion

    ///////////////////////
    // permissions data service
    #region "permissions data service"  
    public static bool readAllUsernames(ServiceModelSessionToken sessionToken, out UserTable userTable)
    {
      userTable = null;

      string targetNode = ServerInfo.RevitServerHostNode(sessionToken);

      // A streamed proxy is used here, and the service's own boolean result is returned as is.
      IClientProxy<IModelService> proxy = GetStreamedProxy(targetNode);

      IModelService ser = proxy.Proxy;

      return ser.readAllUsernames(sessionToken, out userTable);
    }

    public static bool readAllElementPermissionRecords(ServiceModelSessionToken sessionToken, out List<PermissionRecord> elementPermRecords, out PermissionsTransactionId latestTransId)
    {
      // Records are appended in stream order as they are deserialized, so on success the list
      // holds every record the server sent.
      elementPermRecords = new List<PermissionRecord>();
      latestTransId = null;
      Stream stream = null;
      Stream readStream = null;
      BinaryReader reader = null;
      bool bResult = false;

      // The writeElementPermissionRecords method reads the same option, so reading and writing
      // agree on whether the record stream is gzipped; the flag is also sent in the request so the
      // server compresses to match.
      bool bCompressedStream = DataStorageClientOptions.NeedCompressElementPermissionRecordsForReadOrWriteAllElementPermissions();

      string targetNode = ServerInfo.RevitServerHostNode(sessionToken);

      IClientProxy<IModelService> proxy = GetStreamedProxy(targetNode);

      IModelService ser = proxy.Proxy;

      try
      {
        PermissionsStreamRequestMessage request = new PermissionsStreamRequestMessage();
        request.SessionToken = sessionToken;
        request.isCompressedStream = bCompressedStream;
        // A read request carries no payload, so its stream is left null.
        request.stream = null;

        PermissionsStreamResponseMessage response = ser.readAllElementPermissionsFromStream(request);
        stream = response.stream;

        // The transaction id is taken from the response before the stream is consumed, so it is
        // set even if decoding fails later.
        latestTransId = response.newTransactionId;

        if (bCompressedStream)
        {
          // The decompressor wraps the response stream without leaveOpen, so closing it in the
          // finally block also closes the response stream.
          readStream = new GZipStream(stream, CompressionMode.Decompress);
        }
        else
        {
          readStream = stream;
        }

        // Unicode (UTF-16) must match the encoding used by the writer in
        // writeElementPermissionRecords, or strings written by serialize would not read back
        // through deserialize.
        reader = new BinaryReader(readStream, System.Text.Encoding.Unicode);
        // The loop has no exit condition; it ends only when BinaryReader hits the end of data and
        // throws EndOfStreamException. For example, with three records in the stream, the fourth
        // deserialize throws and the list holds three.
        while (true)
        {
          PermissionRecord permRecord = new PermissionRecord(new ElementPermissionId(), new ElementPermissionInfoExt());
          permRecord.deserialize(reader);
          elementPermRecords.Add(permRecord);
        }
      }
      catch (EndOfStreamException)
      {
        // Reaching the end of the stream is the success path and the only place bResult becomes
        // true; any other exception skips this and propagates after the finally block runs.
        bResult = true;
      }
      finally
      {
        // Closing the reading stream first also closes the stream beneath it; the reader is closed
        // afterwards.
        if (readStream != null)
        {
          readStream.Close();
          readStream = null;
        }

        if (reader != null)
        {
          reader.Close();
          reader = null;
        }
      }

      return bResult;
    }
    public static bool readAllElementPermissionRecordsIntoTempFileOnServer(ServiceModelSessionToken sessionToken, string strFileName, bool bCompressFile, out PermissionsTransactionId latestTransId)
    {
      latestTransId = null;

      string targetNode = ServerInfo.RevitServerHostNode(sessionToken);

      // The long-running buffered proxy is used because the server writes the whole set to a file
      // in one call; no records cross the wire here.
      IClientProxy<IModelService> proxy = GetLongRunningBufferedProxy(targetNode);

      IModelService ser = proxy.Proxy;

      // strFileName names a file on the server that
      // writeElementPermissionRecordsFromTempFileOnServer can later load; true is returned
      // whenever the call completes without throwing.
      ser.readAllElementPermissionsIntoTempFile(sessionToken, strFileName, bCompressFile, out latestTransId);
      
      return true;
    }
    public static bool readAllWorksetCheckoutRecords(ServiceModelSessionToken sessionToken, out List<PermissionRecord> worksetCheckoutRecords)
    {
      worksetCheckoutRecords = null;

      string targetNode = ServerInfo.RevitServerHostNode(sessionToken);

      IClientProxy<IModelService> proxy = GetStreamedProxy(targetNode);
      IModelService ser = proxy.Proxy;
      // The service's boolean result is returned directly; worksetCheckoutRecords stays null
      // unless the service sets it.
      return ser.readAllWorksetCheckoutRecords(sessionToken, out worksetCheckoutRecords);
    }
    public static bool readAllEditingRequestRecords(ServiceModelSessionToken sessionToken, out RequestsPack requestsPack)
    {
      requestsPack = null;

      string targetNode = ServerInfo.RevitServerHostNode(sessionToken);

      IClientProxy<IModelService> proxy = GetStreamedProxy(targetNode);
      IModelService ser = proxy.Proxy;
      // Same pattern as readAllWorksetCheckoutRecords, but filling a RequestsPack.
      return ser.readAllEditingRequestRecords(sessionToken, out requestsPack);
    }

    public static void writeElementPermissionRecordsFromTempFileOnServer(ServiceModelSessionToken sessionToken, string strFileName, bool isCompressedFile, out PermissionsTransactionId newTransId)
    {
      newTransId = null;

      string targetNode = ServerInfo.RevitServerHostNode(sessionToken);

      IClientProxy<IModelService> proxy = GetLongRunningBufferedProxy(targetNode);
      IModelService ser = proxy.Proxy;
      // This is the counterpart of readAllElementPermissionRecordsIntoTempFileOnServer;
      // isCompressedFile tells the server how the named file is stored.
      ser.writeAllElementPermissionsFromTempFile(sessionToken, strFileName, isCompressedFile, out newTransId);
    }
    public static void writeElementPermissionRecords(ServiceModelSessionToken sessionToken, List<PermissionRecord> elementPermRecords, out PermissionsTransactionId newTransId)
    {
      newTransId = null;

      // Compression here follows the global option only, not the number of records being written.
      bool bCompressedStream = DataStorageClientOptions.NeedCompressElementPermissionRecordsForReadOrWriteAllElementPermissions();

      string targetNode = ServerInfo.RevitServerHostNode(sessionToken);

      IClientProxy<IModelService> proxy = GetStreamedProxy(targetNode);

      IModelService ser = proxy.Proxy;

      Stream stream = null;
      if (!bCompressedStream)
      {
        stream = new MemoryStream();
      }
      else
      {
        stream = new MemoryStream();
      }

      // The memory stream must outlive the service call because the request reads from it; the
      // using disposes it only after the response has arrived.
      using (stream)
      {
        // Closing the writer flushes its buffer without disposing the memory stream, which is
        // still needed for the request.
        using (BinaryWriter writer = new BinaryWriter(bCompressedStream ? (Stream)new GZipStream(stream, CompressionMode.Compress, true) : stream, System.Text.Encoding.Unicode, !bCompressedStream))
        {
          // Each record is serialized back to back with no count or separator, which is why the
          // reader loops until end of stream.
          foreach (PermissionRecord permRecord in elementPermRecords)
          {
            permRecord.serialize(writer);
          }

          // For a GZipStream, closing the writer also closes the compressor, which finishes the
          // compressed data in the memory stream left open beneath it.
          writer.Close();
        }

        // Writing left the position at the end; without rewinding, the service would read an empty
        // stream.
        stream.Seek(0, SeekOrigin.Begin);

        PermissionsStreamRequestMessage request = new PermissionsStreamRequestMessage();
        request.SessionToken = sessionToken;
        request.isCompressedStream = bCompressedStream;
        request.stream = stream;

        PermissionsStreamResponseMessage response = ser.writeAllElementPermissionsToStream(request);

        // The server's new transaction id is handed back so the caller can ask for later updates
        // relative to it.
        newTransId = response.newTransactionId;
      }
    }
    public static void writeWorksetCheckoutRecords(ServiceModelSessionToken sessionToken, List<PermissionRecord> worksetCheckoutRecords)
    {
      string targetNode = ServerInfo.RevitServerHostNode(sessionToken);

      IClientProxy<IModelService> proxy = GetStreamedProxy(targetNode);

      IModelService ser = proxy.Proxy;
      // The count decides between the plain operation and the _Data operation that takes a
      // compressed byte array.
      if (DataStorageClientOptions.NeedCompressWorksetPermissionRecordsToWrite(worksetCheckoutRecords.Count))
      {
        byte[] data = CompressionUtil.compressWorksetPermissionRecordCollection(worksetCheckoutRecords);
        ser.writeWorksetCheckoutRecords_Data(sessionToken, data);
      }
      else
      {
        ser.writeWorksetCheckoutRecords(sessionToken, worksetCheckoutRecords);
      }
    }
    #endregion

    ///////////////////////
    // permissions data service (version 2.0)
    #region "permissions data service (version 2.0)" 
    public static void writeUserTable(ServiceModelSessionToken sessionToken, UserTable userTable)
    {
      string targetNode = ServerInfo.RevitServerHostNode(sessionToken);

      IClientProxy<IModelService> proxy = GetStreamedProxy(targetNode);

      IModelService ser = proxy.Proxy;
      // For the user table the decision uses its Size rather than a record count.
      if (DataStorageClientOptions.NeedCompressUserTableToWrite(userTable.Size))
      {
        byte[] data = CompressionUtil.compressUserTable(userTable);
        ser.writeUserTable_Data(sessionToken, data);
      }
      else
      {
        ser.writeUserTable(sessionToken, userTable);
      }
    }

    public static void writeEditingRequestRecords(ServiceModelSessionToken sessionToken, RequestsPack requestsPack)
    {
      string targetNode = ServerInfo.RevitServerHostNode(sessionToken);

      IClientProxy<IModelService> proxy = GetStreamedProxy(targetNode);

      IModelService ser = proxy.Proxy;
  
      // The number of requests in the pack decides whether the compressed _Data operation is used.
      if (DataStorageClientOptions.NeedCompressRequestsToWrite(requestsPack.Requests.Count))
      {
        byte[] data = CompressionUtil.compressRequestsPack(requestsPack);
        ser.writeEditingRequestRecords_Data(sessionToken, data);
      }
      else
      {
        ser.writeEditingRequestRecords(sessionToken, requestsPack);
      }
    }
    #endregion

    #region timestamp-based updates routines API
    ///////////////////////////////////////////////////////////////////////
    // timestamp-based updates routines API
    ///////////////////////////////////////////////////////////////////////
    public static bool readLatestElementPermissionsUpdatesBuffered(ServiceModelSessionToken sessionToken, PermissionsTransactionId localTransId, out List<PermissionRecord> updatedElements, out List<PermissionRecord> deletedElements, out PermissionsTransactionId latestTransId)
    {
      // Thin wrapper that asks for a buffered proxy; the streamed wrapper below differs only in
      // passing false.
      return readLatestElementPermissionsUpdates(sessionToken, true, localTransId, out updatedElements, out deletedElements, out latestTransId);
    }
    public static bool readLatestElementPermissionsUpdatesStreamed(ServiceModelSessionToken sessionToken, PermissionsTransactionId localTransId, out List<PermissionRecord> updatedElements, out List<PermissionRecord> deletedElements, out PermissionsTransactionId latestTransId)
    {
      return readLatestElementPermissionsUpdates(sessionToken, false, localTransId, out updatedElements, out deletedElements, out latestTransId);
    }
    private static bool readLatestElementPermissionsUpdates(ServiceModelSessionToken sessionToken, bool useBufferedProxy, PermissionsTransactionId localTransId, out List<PermissionRecord> updatedElements, out List<PermissionRecord> deletedElements, out PermissionsTransactionId latestTransId)
    {
      updatedElements = null;
      deletedElements = null;
      latestTransId = null;

      string targetNode = ServerInfo.RevitServerHostNode(sessionToken);

      IClientProxy<IModelService> proxy = null;
      if (useBufferedProxy)
      {
        proxy = GetBufferedProxy(targetNode);
      }
      else
      {
        proxy = GetStreamedProxy(targetNode);
      }

      IModelService ser = proxy.Proxy;
      
      // localTransId tells the server which changes the client already holds; the service fills
      // the updated and deleted lists and the latest id. The method returns true whenever the call
      // completes.
      ser.readElementPermissionsUpdates(sessionToken, localTransId, out updatedElements, out deletedElements, out latestTransId);

      return true;
    }
   
    public static void writeUpdatedElementPermissionsRecords(ServiceModelSessionToken sessionToken, List<PermissionRecord> addedPermRecList, List<PermissionRecord> updatedPermRecList, List<PermissionRecord> erasedPermRecList, out PermissionsTransactionId newTransId)
    {
      newTransId = null;

      string targetNode = ServerInfo.RevitServerHostNode(sessionToken);

      IClientProxy<IModelService> proxy = null;
      // Null lists count as zero. For example, 15000 added, 6000 updated and a null erased list
      // give 21000, which exceeds 20000 and selects the streamed proxy.
      int permissionsCount = 0;
      if (addedPermRecList != null)
      {
        permissionsCount += addedPermRecList.Count;
      }
      if (updatedPermRecList != null)
      {
        permissionsCount += updatedPermRecList.Count;
      }
      if (erasedPermRecList != null)
      {
        permissionsCount += erasedPermRecList.Count;
      }
      // Counts up to 20000 use the buffered proxy; larger counts are logged and switch to streamed
      // transfer.
      if (permissionsCount > 20000)
      {
        DataStorageClientUtils.LogMessage("Using streamed proxy instead of buffered");
        proxy = GetStreamedProxy(targetNode);
      }
      else
      {
        proxy = GetBufferedProxy(targetNode);
      }
      IModelService ser = proxy.Proxy;

      // The same total count decides compression, and each of the three lists is then compressed
      // separately into its own byte array.
      if (DataStorageClientOptions.NeedCompressElementPermissionRecordsToWrite(permissionsCount))
      {
        byte[] addedData = CompressionUtil.compressElementPermissionRecordCollection(addedPermRecList);
        byte[] updatedData = CompressionUtil.compressElementPermissionRecordCollection(updatedPermRecList);
        byte[] erasedData = CompressionUtil.compressElementPermissionRecordCollection(erasedPermRecList);

        ser.writeElementPermissionsUpdates_Data(sessionToken, addedData, updatedData, erasedData, out newTransId);
      }
      else
      {
        ser.writeElementPermissionsUpdates(sessionToken, addedPermRecList, updatedPermRecList, erasedPermRecList, out newTransId);
      }
    }
    #endregion

    #region other routines used by RSE Server
    ///////////////////////////////////////////////////////////////////////
    // other routines used by RSE Server
    ///////////////////////////////////////////////////////////////////////
    public static bool IsServiceAlive(ServiceSessionToken sessionToken, string targetNode)
    {
      bool retStatus = false;

      // A fast proxy is created with useCache false and disposed at the end of the using block, so
      // the liveness check does not use a cached proxy.
      using (IClientProxy<IModelService> proxy = GetFastProxy(targetNode, false))
      {
        IModelService ser = proxy.Proxy;

        // The session token is a ServiceSessionToken and targetNode comes from the caller instead
        // of being resolved from the token; failures are not caught here.
        retStatus = ser.IsServiceAlive(sessionToken);
      }
      
      return retStatus;
    }
    #endregion

    #region routines for safer read and write of whole permission set
    ///////////////////////////////////////////////////////////////////////
    // routines for safer read and write of whole permission set
    ///////////////////////////////////////////////////////////////////////
    
    public static bool readAllNonElementPermissionsBuffered(ServiceModelSessionToken sessionToken, out UserTable userTable, out List<PermissionRecord> worksetCheckoutRecords, out RequestsPack requestsPack)
    {
      // Buffered entry point for reading the user table, workset checkouts and editing requests in
      // one call.
      return readAllNonElementPermissions(sessionToken, true, out userTable, out worksetCheckoutRecords, out requestsPack);
    }
    public static bool readAllNonElementPermissionsStreamed(ServiceModelSessionToken sessionToken, out UserTable userTable, out List<PermissionRecord> worksetCheckoutRecords, out RequestsPack requestsPack)
    {
      return readAllNonElementPermissions(sessionToken, false, out userTable, out worksetCheckoutRecords, out requestsPack);
    }
    private static bool readAllNonElementPermissions(ServiceModelSessionToken sessionToken, bool useBufferedProxy, out UserTable userTable, out List<PermissionRecord> worksetCheckoutRecords, out RequestsPack requestsPack)
    {
      userTable = null;
      worksetCheckoutRecords = null;
      requestsPack = null;
      
      string targetNode = ServerInfo.RevitServerHostNode(sessionToken);

      IClientProxy<IModelService> proxy = null;
      if (useBufferedProxy)
      {
        proxy = GetBufferedProxy(targetNode);
      }
      else
      {
        proxy = GetStreamedProxy(targetNode);
      }
      IModelService ser = proxy.Proxy;
   
      // All three parts come from one service call rather than the three separate reads above;
      // true is returned whenever it completes.
      ser.readAllNonElementPermissions(sessionToken, out userTable, out worksetCheckoutRecords, out requestsPack);

      return true;
    }
    public static bool readAllPermissionsUpdates(ServiceModelSessionToken sessionToken, PermissionsTransactionId localTransId, ModelVersion localModelVersion, 
                                                      out PermissionsUpdatesExt permissionUpdates, out PermissionsTransactionId latestTransId)
    {
      permissionUpdates = null;
      latestTransId = null;
     
      string targetNode = ServerInfo.RevitServerHostNode(sessionToken);

      // The streamed proxy is uncached and the using block disposes it, even though the method
      // returns from inside the block.
      using (IClientProxy<IModelService> proxy = GetStreamedProxy(targetNode, false))
      {
        return readAllPermissionsUpdates(proxy.Proxy, sessionToken, localTransId, localModelVersion, out permissionUpdates, out latestTransId);
      }
    }
    private static bool readAllPermissionsUpdates(IModelService proxy, ServiceModelSessionToken sessionToken, 
                                                         PermissionsTransactionId localTransId, ModelVersion localModelVersion, 
                                                      out PermissionsUpdatesExt permissionUpdates, out PermissionsTransactionId latestTransId)
    {
      // The result is taken from the out values only; the method returns true whenever the call
      // completes without throwing.
      proxy.readAllPermissionsUpdates(sessionToken, localTransId, localModelVersion, out permissionUpdates, out latestTransId);
      
      return true;
    }
    public static void writeAllNonElementPermissions(ServiceModelSessionToken sessionToken, UserTable userTable, List<PermissionRecord> worksetCheckoutRecords, RequestsPack requestsPack)
    {
      string targetNode = ServerInfo.RevitServerHostNode(sessionToken);
      
      IClientProxy<IModelService> proxy = null;
      int permissionsCount = 0;
     
      if (worksetCheckoutRecords != null)
      {
        // Only workset records count toward the proxy choice; the user table and requests do not,
        // and a null list counts as zero.
        permissionsCount = worksetCheckoutRecords.Count;
      }
      if (permissionsCount > 30000)
      {
        DataStorageClientUtils.LogMessage("Using streamed proxy instead of buffered");
        proxy = GetStreamedProxy(targetNode);
      }
      else
      {
        proxy = GetBufferedProxy(targetNode);
      }
      IModelService ser = proxy.Proxy;

      // If any one check asks for compression, all three parts are compressed and sent together
      // through the _Data operation; the || stops at the first check that is true.
      if (DataStorageClientOptions.NeedCompressUserTableToWrite(userTable.Size) ||
          DataStorageClientOptions.NeedCompressWorksetPermissionRecordsToWrite(worksetCheckoutRecords.Count) ||
          DataStorageClientOptions.NeedCompressElementPermissionRecordsToWrite(requestsPack.Requests.Count))
      {
        byte[] userTableData = CompressionUtil.compressUserTable(userTable);
        byte[] worksetData = CompressionUtil.compressWorksetPermissionRecordCollection(worksetCheckoutRecords);
        byte[] requestsData = CompressionUtil.compressRequestsPack(requestsPack);
        ser.writeAllNonElementPermissions_Data(sessionToken, userTableData, worksetData, requestsData);
      }
      else
      {
        ser.writeAllNonElementPermissions(sessionToken, userTable, worksetCheckoutRecords, requestsPack);
      }
    }
    #endregion

    #region private methods to get respective proxy (buffered, streamed, long-running, fast)
    ///////////////////////////////////////////////////////////////////////
    // private methods to get respective proxy (buffered, streamed, long-running, fast)
    ///////////////////////////////////////////////////////////////////////
    private static IClientProxy<IModelService> GetBufferedProxy(string targetNode, bool useCache = true)
    {
      // Every proxy helper follows this pattern, choosing the secured variant of the same proxy
      // kind when secured server access is on.
      if (!RevitDBService.accessServerSecured())
      {
        return ProxyProvider.Instance.GetBufferedProxy<IModelService>(targetNode, useCache);
      }
      else
      {
        return ProxyProvider.Instance.GetSecuredBufferedProxy<IModelService>(targetNode, useCache);
      }
    }

    /// <summary>
    /// Streamed proxies serve the large reads and writes here, including the stream-based element
    /// permission transfer.
    /// </summary>
    private static IClientProxy<IModelService> GetStreamedProxy(string targetNode, bool useCache = true)
    {
      if (!RevitDBService.accessServerSecured())
      {
        return ProxyProvider.Instance.GetStreamedProxy<IModelService>(targetNode, useCache);
      }
      else
      {
        return ProxyProvider.Instance.GetSecuredStreamedProxy<IModelService>(targetNode, useCache);
      }
    }

    /// <summary>
    /// Only the temp-file read and write on the server use this proxy kind.
    /// </summary>
    private static IClientProxy<IModelService> GetLongRunningBufferedProxy(string targetNode, bool useCache = true)
    {
      if (!RevitDBService.accessServerSecured())
      {
        return ProxyProvider.Instance.GetLongRunningBufferedProxy<IModelService>(targetNode, useCache);
      }
      else
      {
        return ProxyProvider.Instance.GetSecuredLongRunningBufferedProxy<IModelService>(targetNode, useCache);
      }
    }
    /// <summary>
    /// In this class the fast proxy is requested only by IsServiceAlive, which passes useCache
    /// false.
    /// </summary>
    private static IClientProxy<IModelService> GetFastProxy(string targetNode, bool useCache = true)
    {
      if (!RevitDBService.accessServerSecured())
      {
        return ProxyProvider.Instance.GetFastProxy<IModelService>(targetNode, useCache);

      }
      else
      {
        return ProxyProvider.Instance.GetSecuredFastProxy<IModelService>(targetNode, useCache);
      }
    }
    #endregion

  }
}
