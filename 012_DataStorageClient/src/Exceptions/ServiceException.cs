/*
 * Turns server faults and transport errors into this library's exceptions. On first use,
 * ServiceException and its subclasses in the executing assembly are scanned, and each
 * FaultToExceptionMap attribute is stored as a fault type to exception type pair in a static map.
 * CreateServiceOrServiceCommunicationException then throws the mapped exception for a known fault,
 * rethrows a ServerCommunicationException, wraps a recognised transport error in a new
 * ServerCommunicationException, or returns false.
 */
using System.Collections.Generic;
using System;
using System.Reflection;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    [FaultToExceptionMap(typeof(System.ServiceModel.FaultException<ServiceFault>))]
    public class ServiceException : Exception
    {
        private static Boolean sMapIntialized = false;
        /// <summary>
        /// Keys are exact fault types such as FaultException&lt;ServiceFault&gt;, and lookups use
        /// the caught exception's runtime type, so a differently closed generic fault does not
        /// match.
        /// </summary>
        private static Dictionary<Type, Type> sMap = new Dictionary<Type, Type>();

        public ServiceException(string errMsg, Exception innerException) : base(errMsg, innerException) { }

        public ServiceException()
        {
        }

        public ServiceException(string message)
            : base(message)
        {
        }

        protected ServiceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public virtual string GetErrorDesciption()
        {
            return "An internal error happened on the server, please contact the server administrator.";
        }

        private static void InitializeMap()
        {
            // The lock plus the re-check of the flag stop two threads from both filling the map,
            // which would make Add throw on the first repeated key.
            lock (sMap)
            {
                if (!sMapIntialized)
                {
                    foreach (Type eType in FindAllDerivedExceptionTypesAndSelf())
                    {
                        // inherit is false, so a subclass does not pick up its parent's attribute
                        // and register the same fault type a second time.
                        object[] attribs = eType.GetCustomAttributes(typeof(FaultToExceptionMapAttribute), false);
                        if (attribs != null)
                        {
                            foreach (Attribute attrib in attribs)
                            {
                                sMap.Add((attrib as FaultToExceptionMapAttribute).FaultType, eType);
                            }
                        }
                    }
                    sMapIntialized = true;
                }
            }
        }

        private static bool CanTransformToServiceException(Exception ex)
        {
            if (!sMapIntialized)
            {
                InitializeMap();
            }
            if (sMap.ContainsKey(ex.GetType()))
            {
                //it is the child of service exception or service exception.
                if (sMap[ex.GetType()].IsSubclassOf(typeof(ServiceException)) ||
                    sMap[ex.GetType()].IsEquivalentTo(typeof(ServiceException)))
                    return true;
            }
            return false;
        }

        private static Boolean IsServiceCommunicationException(Exception e)
        {
            if (IsLocalToCentralCommunicationException(e))
            {
                return true;
            }
            if (e is Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Exceptions.ProxyGenerationException)
            {
                return true;
            }
            // FaultException derives from CommunicationException, so this test must precede the
            // list below, or every server fault would count as a network error. The
            // central-communication fault is caught earlier.
            if (e is System.ServiceModel.FaultException)
            {
                return false;
            }
            if (e is System.ServiceModel.CommunicationException
                || e is System.ObjectDisposedException
                || e is System.TimeoutException
                || e is System.ServiceModel.ServiceActivationException
                || e is System.UriFormatException
                || e is System.ServiceModel.QuotaExceededException)
            {
                return true;
            }

            return false;
        }

        // this is central server to local client communication exception
        private static Boolean IsLocalToCentralCommunicationException(Exception e)
        {
            if (e is System.ServiceModel.FaultException)
            {
                // The instance exists only to get its type's full name. For example, a fault
                // message that begins with that namespace-qualified name is treated as a
                // communication failure.
                var CentralServerCommunicationFault = new Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Local.CentralServerCommunicationFault();
                if (e.Message.StartsWith(CentralServerCommunicationFault.GetType().ToString()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Nothing here returns true: each recognised case ends in a throw, and false tells the
        /// caller to handle ex itself. The map check runs first, so a mapped fault becomes its
        /// specific type before the general transport test.
        /// </summary>
        public static bool CreateServiceOrServiceCommunicationException(Exception ex)
        {
            if (CanTransformToServiceException(ex))
            {
                // Activator binds to the mapped class's one-string constructor, so the new
                // exception carries only the fault's message, not the original exception.
                throw Activator.CreateInstance(sMap[ex.GetType()], ex.Message) as ServiceException;
            }
            else if (ex is ServerCommunicationException)
            {
                throw(ex);
            }
            else if (IsServiceCommunicationException(ex))
            {
                throw new ServerCommunicationException("", ex);
            }
            else
            {
                return false;
            }
        }

        private static IEnumerable<Type> FindAllDerivedExceptionTypesAndSelf()
        {
            // Only the executing assembly is scanned, so attributed exception classes in other
            // assemblies never enter the map.
            Type[] tps = Assembly.GetExecutingAssembly().GetTypes();
            foreach (Type t in tps)
            {
                // IsSubclassOf also matches indirect descendants but not the class itself, so
                // ServiceException is yielded separately below.
                if (t.IsSubclassOf(typeof(ServiceException)))
                {
                    yield return t;
                }
            }
            yield return typeof(ServiceException);
            yield break;
        }
    }
}
