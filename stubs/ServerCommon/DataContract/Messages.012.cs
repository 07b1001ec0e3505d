// Stand-in for more of the central-model server's request/response messages: those of the host-side
// client (part 012). A message that carries a stream sends its bytes in the message (CarriedStream).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.ModelAccess;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Message
{
    /// <summary>A stream sent as its bytes: the sender's stream is read when the message is written.</summary>
    [DataContract(Namespace = Contract.Namespace)]
    public sealed class CarriedStream
    {
        private Stream m_stream;

        [DataMember] public byte[] Bytes { get; set; }

        public Stream Stream
        {
            get
            {
                if (m_stream == null && Bytes != null)
                    m_stream = new MemoryStream(Bytes, false);
                return m_stream;
            }
            set
            {
                m_stream = value;
                Bytes = null;
            }
        }

        [OnSerializing]
        private void OnSerializing(StreamingContext context)
        {
            if (Bytes == null && m_stream != null)
            {
                MemoryStream copy = new MemoryStream();
                m_stream.CopyTo(copy);
                Bytes = copy.ToArray();
            }
        }

        public void Dispose()
        {
            if (m_stream != null)
                m_stream.Dispose();
        }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public abstract class ModelRequestMessage
    {
        [DataMember] public ServiceModelSessionToken SessionToken { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class ReadDataRequestMessage : ModelRequestMessage
    {
        [DataMember] public ModelDataAccessToken DataAccessToken { get; set; }
        [DataMember] public ModelDataResourceInfo ResourceInfoToRead { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class ReadDataResponseMessage : IDisposable
    {
        [DataMember] private CarriedStream m_data = new CarriedStream();
        public Stream Stream { get { return m_data.Stream; } set { m_data.Stream = value; } }
        public void Dispose() { m_data.Dispose(); }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class WriteDataRequestMessage : ModelRequestMessage
    {
        [DataMember] private CarriedStream m_data = new CarriedStream();
        [DataMember] public ModelDataAccessToken DataAccessToken { get; set; }
        [DataMember] public ModelDataResourceId ResourceIdToWrite { get; set; }
        [DataMember] public ModelDataResourceWriteAction ResourceWriteAction { get; set; }
        [DataMember] public string ModelDataResourceFileName { get; set; }
        [DataMember] public long ContentLength { get; set; }
        public Stream Stream { get { return m_data.Stream; } set { m_data.Stream = value; } }
    }

    [DataContract(Namespace = Contract.Namespace)] public class WriteDataResponseMessage { }

    [DataContract(Namespace = Contract.Namespace)]
    public class AbortWriteDataRequestMessage : ModelRequestMessage
    {
        [DataMember] public ModelDataAccessToken DataAccessToken { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class CommitWriteDataRequestMessage : ModelRequestMessage
    {
        [DataMember] public ModelDataAccessToken DataAccessToken { get; set; }
        [DataMember] public ModelVersion LocalNewModelVersion { get; set; }
        [DataMember] public string Comment { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class CommitWriteDataResponseMessage
    {
        [DataMember] public ModelIdentity ModelIdentity { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class ServerStatisticsRequestMessage
    {
        [DataMember] public bool ForceCollection { get; set; }
        [DataMember] public bool ClearLog { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class ServerStatisticsResponseMessage
    {
        [DataMember] public string Statistics { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public abstract class PermissionsRequestMessage : ModelRequestMessage
    {
        [DataMember] public ModelVersion LocalModelVersion { get; set; }
        [DataMember] public PermissionsTransactionId BasePermTransactionId { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class RelinquishPermissionsRequestMessage : PermissionsRequestMessage
    {
        [DataMember] public RelinquishPermissionsOperationData RelinquishPermissionsData { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class CheckoutAndRelinquishWorksetsRequestMessage : PermissionsRequestMessage
    {
        [DataMember] public CheckoutAndRelinquishWorksetsData WorksetsData { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class GrantDenyRetractEditingRequestsRequestMessage : PermissionsRequestMessage
    {
        [DataMember] public EditingRequestsData RequestsData { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class CheckoutElementsRequestMessage : PermissionsRequestMessage
    {
        [DataMember] private CarriedStream m_data = new CarriedStream();
        [DataMember] public bool PreCheckout { get; set; }
        [DataMember] public bool PlaceRequest { get; set; }
        public Stream ToCheckoutElementsData { get { return m_data.Stream; } set { m_data.Stream = value; } }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class ReadAllPermissionsUpdatesRequestMessage : ModelRequestMessage
    {
        [DataMember] public PermissionsTransactionId LocalTransId { get; set; }
        [DataMember] public ModelVersion LocalModelVersion { get; set; }
    }

    /// <summary>Binary permission updates (see PermissionsBinaryData) and the latest transaction id.</summary>
    [DataContract(Namespace = Contract.Namespace)]
    public class PermissionsUpdatesResponseMessage : IDisposable
    {
        [DataMember] private CarriedStream m_data = new CarriedStream();
        [DataMember] public PermissionsTransactionId LatestTransId { get; set; }
        public Stream PermissionsUpdatesData { get { return m_data.Stream; } set { m_data.Stream = value; } }
        public void Dispose() { m_data.Dispose(); }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class CheckoutAndRelinquishWorksetsResponseMessage : IDisposable
    {
        [DataMember] private CarriedStream m_data = new CarriedStream();
        public Stream PermissionsWorksetsUpdateData { get { return m_data.Stream; } set { m_data.Stream = value; } }
        public void Dispose() { m_data.Dispose(); }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class GrantDenyRetractEditingRequestsResponseMessage : IDisposable
    {
        [DataMember] private CarriedStream m_data = new CarriedStream();
        public Stream PermissionsRequestsUpdateData { get { return m_data.Stream; } set { m_data.Stream = value; } }
        public void Dispose() { m_data.Dispose(); }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class CheckoutElementsResponseMessage : IDisposable
    {
        [DataMember] private CarriedStream m_data = new CarriedStream();
        [DataMember] public bool Checkedout { get; set; }
        public Stream PermissionsUpdatesData { get { return m_data.Stream; } set { m_data.Stream = value; } }
        public void Dispose() { m_data.Dispose(); }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class PermissionsStreamRequestMessage : ModelRequestMessage
    {
        [DataMember] private CarriedStream m_data = new CarriedStream();
        [DataMember] public bool isCompressedStream { get; set; }
        public Stream stream { get { return m_data.Stream; } set { m_data.Stream = value; } }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class PermissionsStreamResponseMessage
    {
        [DataMember] private CarriedStream m_data = new CarriedStream();
        [DataMember] public PermissionsTransactionId newTransactionId { get; set; }
        public Stream stream { get { return m_data.Stream; } set { m_data.Stream = value; } }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class SynchronousFileUploadRequestMessage
    {
        [DataMember] private CarriedStream m_data = new CarriedStream();
        [DataMember] public ServiceSessionToken SessionToken { get; set; }
        [DataMember] public string ApplicationId { get; set; }
        [DataMember] public string ScopingId { get; set; }
        [DataMember] public Dictionary<string, object> Attributes { get; set; }
        [DataMember] public long ContentLength { get; set; }
        public Stream Stream { get { return m_data.Stream; } set { m_data.Stream = value; } }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class SynchronousFileUploadResponseMessage
    {
        [DataMember] public string FileId { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class LatestModelVersionRequestMessage : ModelRequestMessage { }

    [DataContract(Namespace = Contract.Namespace)]
    public class GetSizeRequestMessage : ModelRequestMessage
    {
        [DataMember] public string strFilePath { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class SaveRequestMessage : ModelRequestMessage
    {
        [DataMember] public VersionNumber Version { get; set; }
        [DataMember] public bool FirstPassForCreateNewCentral { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class BeginSaveResponseMessage
    {
        [DataMember] public bool Result { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class CommitSaveRequestMessage : ModelRequestMessage
    {
        [DataMember] public VersionNumber Version { get; set; }
        [DataMember] public string Comment { get; set; }
        [DataMember] public EpisodeGuid LatestEpisodeGuid { get; set; }
        [DataMember] public EpisodeGuid CreationDate { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class CommitSaveResponseMessage
    {
        [DataMember] public ModelIdentity ModelIdentity { get; set; }
    }
}
