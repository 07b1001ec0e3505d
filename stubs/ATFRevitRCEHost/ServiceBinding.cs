// Stand-in for ATFRevitRCEHost.ServiceBinding of the engine host exe: the WCF binding that the
// broker and the host share for the endpoint WcfCommon.Url names (net.pipe://localhost/...).
using System;
using System.ServiceModel;

namespace ATFRevitRCEHost
{
    public class ServiceBinding : NetNamedPipeBinding
    {
        public ServiceBinding() : base(NetNamedPipeSecurityMode.None)
        {
        }
    }
}
