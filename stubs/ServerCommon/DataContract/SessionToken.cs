// Stand-in for the central-model server's session tokens (DataContract.SessionToken): who calls, from
// which machine, in which session, and for a model call which model.
using System.Runtime.Serialization;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken
{
    [DataContract(Namespace = Contract.Namespace)]
    [KnownType(typeof(ServiceModelSessionToken))]
    public class ServiceSessionToken
    {
        public ServiceSessionToken(string userName, string ssoUserName, string machineName, string sessionId)
        {
            UserName = userName;
            SSOUserName = ssoUserName;
            ClientMachineName = machineName;
            SessionId = sessionId;
        }

        [DataMember] public string UserName { get; set; }
        [DataMember] public string SSOUserName { get; set; }
        [DataMember] public string ClientMachineName { get; set; }
        [DataMember] public string SessionId { get; set; }
        [DataMember] public string OperationGUID { get; set; }

        public override string ToString()
        {
            return string.Format("user {0} on {1}, session {2}", UserName, ClientMachineName, SessionId);
        }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class ServiceModelSessionToken : ServiceSessionToken
    {
        public ServiceModelSessionToken(ModelIdentity modelIdentity, string userName, string ssoUserName, string machineName, string sessionId)
            : base(userName, ssoUserName, machineName, sessionId)
        {
            ModelIdentity = modelIdentity;
        }

        [DataMember] public ModelIdentity ModelIdentity { get; set; }
        [DataMember] public ModelLocation ModelLocation { get; set; }

        public override string ToString()
        {
            return base.ToString() + ", model " + ModelIdentity;
        }
    }
}
