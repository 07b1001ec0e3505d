// Stand-in for namespaces of the central-model server library that the clients import but of which
// they call nothing. A namespace exists only with a type in it: each holds one empty marker class.
namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.Config.Proxy { internal static class NamespaceMarker { } }
namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper
{
    /// <summary>Fault detail of a call given a bad argument.</summary>
    [System.Runtime.Serialization.DataContract(Namespace = DataContract.Contract.Namespace)] public class ArgumentFault { }
}
namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.DataServiceHelper { internal static class NamespaceMarker { } }
namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.ErrorReporting { internal static class NamespaceMarker { } }
namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Local { internal static class NamespaceMarker { } }
namespace Autodesk.RevitServer.Enterprise.Common.ClientHost { internal static class NamespaceMarker { } }
namespace Autodesk.RevitServer.Social { internal static class NamespaceMarker { } }
