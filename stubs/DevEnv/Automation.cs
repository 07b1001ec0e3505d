// Stand-in for the development environment's automation objects: an object of one of the automation interfaces
// (EnvDTE, VSLangProj), made as a transparent proxy whose members are served by the functions it is given.
// A member it is not given throws NotSupportedException to the caller.
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace DevEnv
{
    public class Automation : RealProxy
    {
        private readonly Dictionary<string, Func<object[], object>> Members;

        private Automation(Type type, Dictionary<string, Func<object[], object>> members) : base(type)
        {
            Members = members;
        }

        /// <summary>An object of interface T; members are keyed by method name (get_X/set_X for a property X).</summary>
        public static T Make<T>(Dictionary<string, Func<object[], object>> members)
        {
            return (T)new Automation(typeof(T), members).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            Func<object[], object> member;
            if (!Members.TryGetValue(call.MethodName, out member))
                return new ReturnMessage(new NotSupportedException("The environment stand-in does not serve " + call.MethodBase.DeclaringType.Name + "." + call.MethodName), call);
            try
            {
                object result = member(call.Args);
                if (((System.Reflection.MethodInfo)call.MethodBase).ReturnType == typeof(void)) result = null;
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
            catch (Exception e)
            {
                return new ReturnMessage(e, call);
            }
        }
    }
}
