// Stand-in for the central-model server's permission contracts used by the host-side client (part
// 012): permission records of elements and worksets, the user table, editing requests, permission
// transaction ids, and the binary update packs the server answers with. Binary form: a count, then
// each record as its id and its owner's name (UTF-16, as the client's readers expect).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model
{
    [DataContract(Namespace = Contract.Namespace)]
    public class PermissionsIdentity
    {
        [DataMember] public GUIDValue IdentityGUID { get; set; }
    }

    /// <summary>A permissions transaction number; numbers below 1 are invalid.</summary>
    [DataContract(Namespace = Contract.Namespace)]
    public class TransactionId
    {
        public static readonly TransactionId Invalid = new TransactionId();

        [DataMember] public long Number { get; set; }

        public bool isValid()
        {
            return Number > 0;
        }

        public override bool Equals(object obj)
        {
            TransactionId other = obj as TransactionId;
            return other != null && other.Number == Number;
        }

        public override int GetHashCode()
        {
            return Number.GetHashCode();
        }

        public static bool operator ==(TransactionId a, TransactionId b)
        {
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }

        public static bool operator !=(TransactionId a, TransactionId b)
        {
            return !(a == b);
        }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class PermissionsTransactionId
    {
        [DataMember] public PermissionsIdentity PermssionsIdentity { get; set; }
        [DataMember] public TransactionId TransactionId { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    [KnownType(typeof(ElementPermissionId))]
    [KnownType(typeof(WorksetPermissionId))]
    public abstract class PermissionId
    {
        [DataMember] public long Value { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class ElementPermissionId : PermissionId { }

    [DataContract(Namespace = Contract.Namespace)]
    public class WorksetPermissionId : PermissionId
    {
        public static WorksetPermissionId Invalid
        {
            get { return new WorksetPermissionId { Value = -1 }; }
        }
    }

    [DataContract(Namespace = Contract.Namespace)]
    [KnownType(typeof(ElementPermissionInfoExt))]
    [KnownType(typeof(WorksetPermissionInfo))]
    public abstract class PermissionInfo
    {
        [DataMember] public string Owner { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class ElementPermissionInfoExt : PermissionInfo { }

    [DataContract(Namespace = Contract.Namespace)]
    public class WorksetPermissionInfo : PermissionInfo { }

    [DataContract(Namespace = Contract.Namespace)]
    public class PermissionRecord
    {
        public PermissionRecord(PermissionId id, PermissionInfo info)
        {
            Id = id;
            Info = info;
        }

        [DataMember] public PermissionId Id { get; set; }
        [DataMember] public PermissionInfo Info { get; set; }

        public void serialize(BinaryWriter writer)
        {
            writer.Write(Id.Value);
            writer.Write(Info.Owner ?? string.Empty);
        }

        /// <summary>Reads one record; EndOfStreamException at the end of the data.</summary>
        public void deserialize(BinaryReader reader)
        {
            Id.Value = reader.ReadInt64();
            Info.Owner = reader.ReadString();
        }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class UserTable
    {
        [DataMember] public List<string> Users { get; set; } = new List<string>();

        public int Size
        {
            get { return Users.Count; }
        }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class EditingRequest
    {
        [DataMember] public long ElementId { get; set; }
        [DataMember] public string Requester { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class RequestsPack
    {
        [DataMember] public List<EditingRequest> Requests { get; set; } = new List<EditingRequest>();
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class KingElementSnapshot
    {
        [DataMember] public long ElementId { get; set; }

        public void serialize(BinaryWriter writer)
        {
            writer.Write(ElementId);
        }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class RelinquishPermissionsOperationData
    {
        [DataMember] public int WorksetsToRelinquishCount { get; set; }
        [DataMember] public int ElementsToRelinquishCount { get; set; }
        [DataMember] public List<PermissionRecord> ElementsToKeepPermissions { get; set; } = new List<PermissionRecord>();
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class CheckoutAndRelinquishWorksetsData
    {
        [DataMember] public List<PermissionRecord> WorksetsToCheckout { get; set; } = new List<PermissionRecord>();
        [DataMember] public List<PermissionRecord> WorksetsToRelinquish { get; set; } = new List<PermissionRecord>();
        [DataMember] public List<PermissionRecord> ElementsToKeepPermissions { get; set; } = new List<PermissionRecord>();
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class EditingRequestsData
    {
        [DataMember] public int ElemCountToGrant { get; set; }
    }

    /// <summary>Permission records read from the server's binary update data.</summary>
    public abstract class PermissionsBinaryData
    {
        public List<PermissionRecord> Records { get; } = new List<PermissionRecord>();

        public void deserialize(BinaryReader reader)
        {
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                PermissionRecord record = new PermissionRecord(new ElementPermissionId(), new ElementPermissionInfoExt());
                record.deserialize(reader);
                Records.Add(record);
            }
        }
    }

    public class PermissionsUpdateData : PermissionsBinaryData { }
    public class PermissionsWorksetsUpdateData : PermissionsBinaryData { }
    public class PermissionsRequestsUpdateData : PermissionsBinaryData { }
    public class PermissionsElementCheckoutUpdateData : PermissionsBinaryData { }
    public class PermissionsUpdatesExt : PermissionsBinaryData { }
}
