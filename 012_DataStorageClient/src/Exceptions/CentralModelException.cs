using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using System.Collections.Generic;
using System.Reflection;

namespace DataStorageClient.Exceptions
{
    /// <summary>
    /// the exception base class raised when the central model is not 
    /// what the client expected.
    /// </summary>    
    [DataStorageClient.Exceptions.FaultToExceptionMap(typeof(FaultException<ModelFault>))]
    [DataStorageClient.Exceptions.FaultToExceptionMap(typeof(FaultException<ModelCorruptedFault>))]
    [DataStorageClient.Exceptions.FaultToExceptionMap(typeof(FaultException<PermissionSourceCorruptionFault>))]
    public class CentralModelException : System.Exception
    {
        /// <summary>
        /// </summary>
        public CentralModelException(string errMsg, System.Exception innerException) : base(errMsg, innerException) { }

        public CentralModelException() { }

        public CentralModelException(string message) : base(message) { }

        protected CentralModelException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Returning string message for non-developer.
        /// </summary>
        /// <returns>the string message about what happened.</returns>
        public virtual string GetErrorDesciption()
        {
            return "An internal error happened on the central model, please contact the server administrator.";
        }

        #region private methods
        /// <summary>
        /// Find all derived exception tpes
        /// </summary>
        /// <returns></returns>
        private static IEnumerable<Type> FindAllDerivedExceptionTypesAndSelf()
        {
            // Only types in this assembly are scanned; exception classes in other assemblies are
            // never mapped.
            Type[] allTypesInThisAssembly = Assembly.GetExecutingAssembly().GetTypes();
            foreach (var type in allTypesInThisAssembly)
            {
                if (type.IsSubclassOf(typeof(CentralModelException)))
                    yield return type;
            }

            yield return typeof(CentralModelException);
        }

        /// <summary>
        /// Whether the fault to exception map has been initialized.
        /// </summary>
        private static bool sMapIntialized = false;
        #endregion

        private static Dictionary<Type, Type> sMap = new Dictionary<Type, Type>();
        /// <summary>
        /// Method to create central model exception.
        /// </summary>
        /// <param name="ex">Exception thrown by client call</param>
        /// <returns></returns>
        public static bool CreateCentralModelException(Exception ex)
        {
            // This method either throws or returns false; it never returns true.
            if (CanTransformToCentralModelException(ex))
            {
                // The typed exception gets only the fault's message, and the original fault is not
                // kept as the inner exception.
                throw Activator.CreateInstance(sMap[ex.GetType()], ex.Message) as CentralModelException;
            }
            else if (ex is ServerModelMissingException)
            {
                throw new CentralModelMissingException();
            }

            return false;
        }

        /// <summary>
        /// An customized dictionary with fault types as the index, exception types as the values.
        /// I decide to use the customized dictionary since there are more and more exceptions and faults
        /// defined in the entepriseclient. And I decide to localize the mapping in the class exceuting
        ///</summary>
        private static void InitializeMap()
        {
            // Find all exception types derived from me and myself.
            // And for each derived exception type, build up the map.

            lock (sMap)
            {
                // Each fault type must appear once across all attributes, or Dictionary.Add throws
                // and the flag is never set.
                if (!sMapIntialized)
                {
                    foreach (Type type in FindAllDerivedExceptionTypesAndSelf())
                    {
                        object[] attrs = type.GetCustomAttributes(typeof(FaultToExceptionMapAttribute), false);
                        if (attrs != null)
                        {
                            foreach (Attribute attr in attrs)
                            {
                                sMap.Add((attr as FaultToExceptionMapAttribute).FaultType, type);
                            }
                        }
                    }
                    sMapIntialized = true;
                }
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        private static bool CanTransformToCentralModelException(Exception ex)
        {
            // The flag is read outside the lock; InitializeMap checks it again under the lock
            // before filling the map.
            if (!sMapIntialized)
                InitializeMap();

            // check if mapped exception type is derived from base class
            if (sMap.ContainsKey(ex.GetType()))
            {
                // return true when derived type is subclass or self derived, otherwise return false.
                if ((sMap[ex.GetType()].IsSubclassOf(typeof(CentralModelException)))
                    || sMap[ex.GetType()].IsEquivalentTo(typeof(CentralModelException)))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
