/*
 * Wraps late-bound COM objects. COMObject owns one object reference, creates it from a ProgID or
 * CLSID, and calls its members by name through reflection. It frees the reference with
 * Marshal.ReleaseComObject, and every Create call first releases any object it already holds.
 * REXCOMProxyClass<T> builds on a COMObject and chooses how to create it from the process bitness,
 * or obtains it through REXx86Proxy or REXProxyCOMServer. It exposes the result as a plain object
 * or cast to T. COMObject's create methods report failure by returning false with a null
 * reference.
 */
using System;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using System.Reflection;
using Microsoft.Win32;

namespace REX.Common
{
    public class REXCOMProxyClass<T>
    {
        protected COMObject Obj = new COMObject();

        protected virtual void Create(string x86GUID, string x64GUID)
        {
            switch (REXLibrary.GetProcessArchitectureByEnum())
            {
                // A 64-bit process creates the x64 class id; x86 and Other processes both use the
                // x86 one.
                case REXEnums.ProcessArchitecture.x64:
                    Obj.CreateClassId(x64GUID);
                    break;
                default:
                    Obj.CreateClassId(x86GUID);
                    break;
            }
        }

        protected virtual void Create(string x86GUID)
        {
            switch (REXLibrary.GetProcessArchitectureByEnum())
            {
                case REXEnums.ProcessArchitecture.x64:
                    // In a 64-bit process the object is requested through REXx86Proxy, which hands
                    // the CLSID to the REX.Application COM server instead of creating it directly.
                    Obj.Object = REXx86Proxy.CreateObjectByCLSID(x86GUID);
                    break;
                default:
                    Obj.CreateClassId(x86GUID);
                    break;
            }
        }

        protected virtual void CreateAsServer(string GUID)
        {
            // Always goes through the server's CreateServerObjectByCLSID, whatever the bitness.
            Obj.Object = REXProxyCOMServer.CreateObjectByCLSID(GUID);
        }

        public object Object
        {
            get
            {
                return Obj.Object;
            }
        }

        public T Interface
        {
            get
            {
                // The cast runs on every read; a held object that does not implement T throws
                // InvalidCastException.
                return (T)Obj.Object;
            }
        }

        public virtual void Release()
        {
            // Afterwards Object and Interface return null until a Create method runs again.
            Obj.Release();
        }
    }

    public class COMObject
    {
        /// <summary>
        /// The single owned reference; each Create replaces it and Release clears it.
        /// </summary>
        object ObjectRef;

        public COMObject()
        {
            ObjectRef = null;
        }

        public COMObject(string ProgId)
        {
            Create(ProgId);
        }

        public COMObject(object COMObject)
        {
            ObjectRef = COMObject;
        }

        public object Object
        {
            get
            {
                return ObjectRef;
            }
            set
            {
                ObjectRef = value;
            }
        }

        public void Release()
        {
            if (ObjectRef != null)
            {
                // ReleaseComObject needs a runtime-callable wrapper, so a non-COM object stored
                // through the Object setter makes it throw ArgumentException.
                Marshal.ReleaseComObject(ObjectRef);
                ObjectRef = null;
            }
        }

        /// <summary>
        /// Creates the specified Prog ID.
        /// </summary>
        /// <param name="ProgID">The Prog ID.</param>
        /// <returns>Status</returns>
        public bool Create(string ProgID)
        {
            // The old object is released first, so a failed Create leaves the reference null
            // instead of keeping the old object.
            if (ObjectRef != null)
                Release();
            try
            {
                // GetTypeFromProgID returns null for an unregistered ProgID, which yields false
                // without an exception.
                Type t = Type.GetTypeFromProgID(ProgID);
                if (t != null)
                {
                    ObjectRef = Activator.CreateInstance(t);
                    if (ObjectRef != null)
                        return true;
                }
            }
            catch
            {
                ObjectRef = null;
            }

            return false;
        }

        /// <summary>
        /// Creates the class id.
        /// </summary>
        /// <param name="ClsID">The CLS ID.</param>
        /// <returns>Status</returns>
        public bool CreateClassId(string ClsID)
        {
            if (ObjectRef != null)
                Release();

            try
            {
                // A malformed ClsID makes the Guid constructor throw; the catch turns that into
                // false, as it does for a failed CreateInstance.
                Type t = Type.GetTypeFromCLSID(new Guid(ClsID), false);
                if (t != null)
                {
                    ObjectRef = Activator.CreateInstance(t);
                    if (ObjectRef != null)
                        return true;
                }
            }
            catch (Exception)
            {
                ObjectRef = null;
            }

            return false;
        }

        /// <summary>
        /// Invokes the specified method name.
        /// </summary>
        /// <param name="MethodName">Name of the method.</param>
        public object Invoke(string MethodName)
        {
            return Invoke(MethodName, BindingFlags.InvokeMethod, null);
        }

        /// <summary>
        /// Gets the specifed the property.
        /// </summary>
        /// <param name="PropertyName">Name of the property.</param>
        public object Get(string PropertyName)
        {
            return Invoke(PropertyName, BindingFlags.GetProperty, null);
        }

        /// <summary>
        /// Puts the specified property.
        /// </summary>
        /// <param name="PropertyName">Name of the property.</param>
        /// <param name="Value">The value.</param>
        public void Put(string PropertyName, object Value)
        {
            // The value is wrapped in a one-element argument array, as SetProperty expects.
            Invoke(PropertyName, BindingFlags.SetProperty, new object[1] { Value });
        }

        /// <summary>
        /// Invokes the specified method name.
        /// </summary>
        /// <param name="MethodName">Name of the method.</param>
        /// <param name="args">The args.</param>
        /// <returns>object</returns>
        public object Invoke(string MethodName, params object[] args)
        {
            // Arguments are passed positionally; a member the object lacks makes InvokeMember
            // throw, as nothing here catches it.
            return Invoke(MethodName, BindingFlags.InvokeMethod, args);
        }

        /// <summary>
        /// Invokes the specified method name.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <param name="bindingFlags">The binding flags.</param>
        /// <param name="args">The args.</param>
        /// <returns>object return</returns>
        public object Invoke(string Name, BindingFlags bindingFlags, params object[] args)
        {
            // With no object held, every call returns null, and Put does nothing.
            if (ObjectRef == null) return null;
            // For a COM object GetType is the runtime wrapper type, so InvokeMember dispatches the
            // member by name through IDispatch.
            return ObjectRef.GetType().InvokeMember(Name, bindingFlags, null, ObjectRef, args);
        }
    }
}
